/*
 * Serializable request carrying a friend code string, which is null until the caller assigns it.
 */
using System;

[System.Serializable]
public class RequestData_FriendSearch : RequestData_Base
{
    public string friend_code;
}
