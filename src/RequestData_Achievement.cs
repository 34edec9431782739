/*
 * Serializable request carrying one achievement ID, which its constructor assigns.
 */
using System;

[System.Serializable]
public class RequestData_Achievement : RequestData_Base
{
	// 進捗を確認するチャレンジミッションのID
	public int achievement_id;

    public RequestData_Achievement( int id )
    {
        achievement_id = id;
    }
}
