/*
 * Serializable request carrying an array of user IDs, left null unless the caller assigns one.
 */
using System;

[System.Serializable]
public class RequestData_FriendDenial : RequestData_Base
{
	public int[]	user_ids;
}
