/*
 * Serializable response with token and user name strings, both of which default to empty rather
 * than null.
 */
using System;

[System.Serializable]
public class ResponseData_LoginAuth : ResponseData_Base
{
    public string auth_token = string.Empty;
    public string user_name = string.Empty;
}
