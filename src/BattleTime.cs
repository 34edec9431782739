/// <summary>
/// バトル時間. The battle's clock counts frames at 60 a second from the frame loop's time.
/// </summary>
public static class BattleTime
{
	public const int FRAME_RATE = 60;

	static double m_Time;
	static int m_Frame;

	public static int currentBattleFrame
	{
		get { return m_Frame; }
	}

	/// The frames passed, with the fraction of the frame under way.
	public static float currentBattleFrameSec
	{
		get { return (float)(m_Time * FRAME_RATE); }
	}

	/// Seconds of one frame.
	public static float updateTime
	{
		get { return 1f / FRAME_RATE; }
	}

	/// 経過秒(フレーム単位)
	public static float currentBattleTime
	{
		get { return (float)m_Frame / FRAME_RATE; }
	}

	/// Game speed of the battle.
	public static float timeScale = 1f;

	public static void Reset()
	{
		m_Time = 0;
		m_Frame = 0;
		timeScale = 1f;
	}

	public static void Advance(float deltaTime)
	{
		m_Time += deltaTime;
		m_Frame = (int)(m_Time * FRAME_RATE + 1e-3);
	}
}
