/*
 * Serializable request with one target user ID, shaped like the approval and friend request
 * messages.
 */
using System;

[System.Serializable]
public class RequestData_FriendDelete : RequestData_Base
{
	// 対象ユーザーのID
	public int op_user_id;
}
