/*
 * Serializable response that carries only the VMoney data object.
 */
using System;

[System.Serializable]
public class ResponseData_EtcMenuCrystalContents : ResponseData_Base
{
	public Cosmicball.ShopVMoneyData vmoney_data;		// VMoney情報
}
