/*
 * Serializable request that declares no fields and relies entirely on RequestData_Base.
 */
using System;

[System.Serializable]
public class RequestData_EtcMenuInit : RequestData_Base
{

    public RequestData_EtcMenuInit()
    {
    }

}
