/*
 * Serializable response with one boolean outcome, which stays false if it is left unset.
 */
using System;

[System.Serializable]
public class ResponseData_ColosseumCancelFriendMatch : ResponseData_Base
{
	// 取り消し成功
	public bool is_canceld;
}
