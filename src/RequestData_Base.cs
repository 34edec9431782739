using System;

/// <summary>
/// Base of every request sent to the game server.
/// </summary>
[System.Serializable]
public class RequestData_Base
{
}
