/*
 * Serializable response with a success flag and condition updates for the affected units.
 */
using System;

[System.Serializable]
public class ResponseData_HomeSingleBattleResign : ResponseData_Base
{
	//バトル状況によって失敗がある
	public bool result;
	//リタイア対象のキャラのリソースアップデートデータ
	public Cosmicball.UnitConditionUpdateData[] unit_data;
}
