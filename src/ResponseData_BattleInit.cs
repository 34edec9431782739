using System;
using System.Collections.Generic;

/// <summary>
/// The battle's start data, as saved for the battle scene: both entrants, each team's units, the limits and the comments.
/// </summary>
[Serializable]
public class ResponseData_BattleInit : ResponseData_Base
{
	/// 参加者 (team 0, team 1)
	public BattleEntryUserData[] entry_user_list;
	/// ユニット [teamKey][unitNo]
	public BattleUnitParamData[][] unit_param_list;
	public BattleConstValueData const_value;
	public List<BattleComment> battle_comment_list;
}
