/// <summary>
/// チュートリアルバトル: what the tutorial battle fixes in advance.
/// </summary>
public static class TutorialBattle
{
	/// <summary>The tutorial's loose ball goes to the player's team, turn by turn to its next unit (unit 0 on turn 1).</summary>
	public static int LoseBallGetUnitClogsNo(int turnNum)
	{
		return BattleConst.OFFENSE_TEAM * 10 + (turnNum - 1 + BattleConst.MEMBER_NUM) % BattleConst.MEMBER_NUM;
	}
}
