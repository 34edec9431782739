/*
 * Serializable response carrying one code string, with no default value set.
 */
using System;

[System.Serializable]
public class ResponseData_EtcMenuTransferCode : ResponseData_Base
{
	public string code;
}
