using UnityEngine;

/// <summary>
/// ボイスリスト.
/// </summary>
[ComponentOrder(typeof(AudioSource))]
[RequireComponent(typeof(AudioSource))]
public class AppVoiceList : CmnVoiceList {
	/// <summary>
	/// ボイスの種類
	/// </summary>
	public enum EVoiceType {
		/// <summary>
		/// システム ボイス
		/// </summary>
		eSystem	= 0,
	}
	/// <summary>
	/// Serializable so Unity can show and save m_SystemArray in the Inspector.
	/// </summary>
	[System.Serializable]
	public	class	AppVoiceInfo : VoiceInfo{};


	//システムボイス.
	[DisplayName( "システムボイス" )]		public AppVoiceInfo		m_SystemArray	= null;

	/// <summary>
	/// 初期化.
	/// </summary>
	public override void Awake() {
		// Base initialisation runs first, then the system voices are registered.
		base.Awake();
		// ボイスを追加する
		Add( m_SystemArray );
	}

	/// <summary>
	/// ボイスだけ
	/// </summary>
	public bool IsPlaying () {
		return isPlaying;
	}
	/// <summary>
	/// Stop.
	/// </summary>
	public void StopVoice () {
		Stop();
	}

	//!< System
	public int Play(int no=-1, float volume=1.0f, System.Action func=null)
	{
		// Always plays from the system group; the default no of -1 is passed on unchanged.
		return Play( (int)EVoiceType.eSystem, no, volume, func );		
	}

	/// <summary>
	/// Play the specified name, volume and func.
	/// </summary>
	/// <param name="nm">Name.</param>
	/// <param name="volume">Volume.</param>
	/// <param name="func">Func.</param>
	public int Play(string nm, float volume = 1.0f, System.Action func = null ) {
		return Play( (int)EVoiceType.eSystem, nm, volume, func );		
	}
}
