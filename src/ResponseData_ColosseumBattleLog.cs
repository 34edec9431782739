/*
 * Serializable response with battle log entries, plus the skill and parameter-skill arrays
 * returned beside them.
 */
using System;

[System.Serializable]
public class ResponseData_ColosseumBattleLog : ResponseData_Base
{
	// バトルログデータ
	public Cosmicball.BattleLogData[] battleLog;
	public Cosmicball.SkillData[] skillArray;		// スキルデータ
	public Cosmicball.SkillParamData[] skillParamArray;	// パラメータUPスキルデータ
}
