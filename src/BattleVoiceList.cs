using UnityEngine;

/// <summary>
/// バトルボイスリスト: one group of voices for each EVoiceType.
/// </summary>
[ComponentOrder(typeof(AudioSource))]
[RequireComponent(typeof(AudioSource))]
public class BattleVoiceList : CmnVoiceList
{
	public enum EVoiceType
	{
		eReady,
		eFight,
		eAttack,
		eDefense,
		eTime10Jp,
		eTime5Jp,
		eTimeOver,
		eEnd,
	}

	/// The groups, in EVoiceType order.
	public VoiceInfo[] m_VoiceArray = null;

	public override void Awake()
	{
		base.Awake();
		foreach (VoiceInfo info in m_VoiceArray)
		{
			Add(info);
		}
	}

	/// <summary>Plays one of the type's voices.</summary>
	public int Play(EVoiceType type)
	{
		return Play((int)type, -1, 1.0f, null);
	}
}
