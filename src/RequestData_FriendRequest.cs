/*
 * Serializable request with a single target user ID that the caller sets directly.
 */
using System;

[System.Serializable]
public class RequestData_FriendRequest : RequestData_Base
{
	// 対象ユーザーのID
	public int op_user_id;
}
