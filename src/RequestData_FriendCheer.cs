/*
 * Serializable request holding an array of user IDs, which stays null unless assigned.
 */
using System;

[System.Serializable]
public class RequestData_FriendCheer : RequestData_Base
{
	public int[]	user_ids;
}
