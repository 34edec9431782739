/*
 * Serializable response with one code string, shaped like ResponseData_EtcMenuTransferCode.
 */
using System;

[System.Serializable]
public class ResponseData_TransferCode : ResponseData_Base
{
    public string code;
}
