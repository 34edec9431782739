/*
 * Serializable response returning the prize, the skill arrays, a refreshed gacha list, user and
 * VMoney data, the unit count and limit, and a maintenance flag.
 */
using System;

[System.Serializable]
public class ResponseData_GachaPlay : ResponseData_Base
{
	public Cosmicball.GachaPrize prize_data;		// ガチャの景品

	public Cosmicball.SkillData[] skillArray;		// スキルデータ
	public Cosmicball.SkillParamData[] skillParamArray;		// パラメータUPスキルデータ
	
	public Cosmicball.GachaData[] gachaList;	// ガチャリスト
	
	public Cosmicball.UserData 	userData;		//プレイヤーデータ
	public Cosmicball.ShopVMoneyData vmoney_data;		// VMoney情報

	public int unit_num;			// 現在のユニット所持数
	public int unit_limit;			// ユニットの最大所持数

	// メンテの必要があるか
	public bool maintenance;

	/// <summary>
	/// This flag has no comment or default value, so it reads false unless it is set.
	/// </summary>
	public bool freeGachaPlay;
}
