using System;

/// <summary>
/// Base of every response from the game server; isSuccess tells whether the server accepted the request.
/// </summary>
[System.Serializable]
public class ResponseData_Base
{
	public bool isSuccess;
}
