/// <summary>
/// バトル時間. The battle's clock counts frames at 60 a second from the frame loop's time.
/// </summary>
public static class BattleTime
{
	public const int FRAME_RATE = 60;

	static double s_Time;
	static int s_Frame;

	public static int currentBattleFrame
	{
		get { return s_Frame; }
	}

	/// The frames passed, with the fraction of the frame under way.
	public static float currentBattleFrameSec
	{
		get { return (float)(s_Time * FRAME_RATE); }
	}

	/// Seconds of one frame.
	public static float updateTime
	{
		get { return 1f / FRAME_RATE; }
	}

	/// 経過秒(フレーム単位)
	public static float currentBattleTime
	{
		get { return (float)s_Frame / FRAME_RATE; }
	}

	/// Game speed of the battle.
	public static float timeScale = 1f;

	public static void Reset()
	{
		s_Time = 0;
		s_Frame = 0;
		timeScale = 1f;
	}

	public static void Advance(float deltaTime)
	{
		s_Time += deltaTime;
		s_Frame = (int)(s_Time * FRAME_RATE + 1e-3);
	}
}
