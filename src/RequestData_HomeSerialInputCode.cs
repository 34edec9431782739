/*
 * Serializable request carrying one entered code string set by the caller.
 */
using System;

[System.Serializable]
public class RequestData_HomeSerialInputCode : RequestData_Base
{

	// 入力した文字
	public string code;
}
