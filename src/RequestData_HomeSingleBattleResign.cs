/*
 * Serializable request with an unsigned user ID and a signed battle ID.
 */
using System;

[System.Serializable]
public class RequestData_HomeSingleBattleResign : RequestData_Base
{
	// ユーザーのID
	public uint user_id;
	
	// 対象のバトルID
	public int battle_id;
}
