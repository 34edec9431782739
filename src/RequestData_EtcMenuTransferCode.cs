/*
 * Serializable request that adds nothing beyond what RequestData_Base holds.
 */
using System;

[System.Serializable]
public class RequestData_EtcMenuTransferCode : RequestData_Base
{
    public RequestData_EtcMenuTransferCode()
    {
    }
}
