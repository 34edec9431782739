/*
 * Serializable request naming one target user by ID, which callers set directly.
 */
using System;

[System.Serializable]
public class RequestData_FriendApproval : RequestData_Base
{
	// 対象ユーザーのID
	public int op_user_id;
}
