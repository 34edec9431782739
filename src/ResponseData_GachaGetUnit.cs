/*
 * Serializable response returning one unit's data, with the skill and parameter-skill arrays
 * beside it.
 */
using System;

[System.Serializable]
public class ResponseData_GachaGetUnit : ResponseData_Base
{
	public Cosmicball.UnitData unit_data;		// ユニットデータ

	public Cosmicball.SkillData[] skillArray;		// スキルデータ
	public Cosmicball.SkillParamData[] skillParamArray;		// パラメータUPスキルデータ
}
