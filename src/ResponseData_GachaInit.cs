/*
 * Serializable response for the gacha screen, holding user and VMoney data, the gacha list, the
 * unit count and limit, voice data and a maintenance flag.
 */
using System;

[System.Serializable]
public class ResponseData_GachaInit : ResponseData_Base
{
	public Cosmicball.UserData 	userData;		//プレイヤーデータ
	public Cosmicball.ShopVMoneyData vmoney_data;		// VMoney情報

	public Cosmicball.GachaData[] gachaList;	// ガチャリスト

	public int unit_num;			// 現在のユニット所持数
	public int unit_limit;			// ユニットの最大所持数

	public Cosmicball.VoiceData[]	voiceArray;						// ボイスデータ

	// メンテの必要があるか
	public bool maintenance;

	/// <summary>
	/// This is initialized to an empty string rather than null when the object is constructed.
	/// </summary>
	public string friend_code = string.Empty;				// ゲームフレンドコード

}
