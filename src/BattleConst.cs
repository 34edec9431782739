/// <summary>
/// バトル定数. The fixed sizes of a battle, and the limits of the battle's BattleConstValueData.
/// </summary>
public static class BattleConst
{
	public const int TEAM_NUM = 2;
	public const int MEMBER_NUM = 6;
	/// Team 0 is the player's, team 1 the opponent's.
	public const int OFFENSE_TEAM = 0;
	public const int DEFENSE_TEAM = 1;

	static BattleConstValueData m_Value = new BattleConstValueData();

	public static void SetConstValue(BattleConstValueData value)
	{
		m_Value = value;
	}

	/// 操作の制限時間(秒)
	public static float INPUT_LIMIT_TIME
	{
		get { return m_Value.input_limit_time; }
	}

	/// 決着ターン数
	public static int GAME_SETTLEMENT_TURN
	{
		get { return m_Value.turn_max; }
	}
}
