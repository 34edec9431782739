/*
 * Serializable response returning user data together with both the VMoney and the GMoney data
 * objects.
 */
using System;

[System.Serializable]
public class ResponseData_EtcMenuInit : ResponseData_Base
{
	public Cosmicball.UserData		userData;			//プレイヤーデータ
	public Cosmicball.ShopVMoneyData vmoney_data;		// VMoney情報
	public Cosmicball.GMoneyData gmoney_data;			// GMoney情報
}
