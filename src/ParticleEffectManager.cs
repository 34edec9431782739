using UnityEngine;

/// <summary>
/// エフェクト管理: effects are their prefabs, placed where they play.
/// </summary>
public class ParticleEffectManager
{
	public class EffectData
	{
		public GameObject gameObject;

		/// <summary>The effect ends: its object goes.</summary>
		public void Stop()
		{
			Object.Destroy(gameObject);
		}
	}

	/// <summary>Places the effect of that name under parent at the local position and rotation.</summary>
	public static EffectData Play(string name, Transform parent, Vector3 localPosition, Quaternion rotation)
	{
		GameObject obj = (GameObject)Object.Instantiate(Resources.Load(name));
		obj.transform.parent = parent;
		obj.transform.localPosition = localPosition;
		obj.transform.localRotation = rotation;
		return new EffectData { gameObject = obj };
	}
}
