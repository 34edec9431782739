using System.Collections.Generic;

/// <summary>
/// What kind of battle this is (set by the scene that starts it) and the battle's comments.
/// </summary>
public static class BattleData
{
	public static bool isTutorial;
	public static bool multiPlay;
	public static bool enableContinue;

	static List<BattleComment> m_CommentList = new List<BattleComment>();

	public static void SetBattleCommentList(List<BattleComment> list)
	{
		m_CommentList = list ?? new List<BattleComment>();
	}

	/// <summary>The comments of that item; a unit without any has empty ones.</summary>
	public static BattleComment GetBattleComment(int itemId)
	{
		BattleComment comment = m_CommentList.Find(c => c.item_id == itemId);
		return comment ?? new BattleComment { item_id = itemId, battle_start_comment = string.Empty, battle_win_comment = string.Empty };
	}
}
