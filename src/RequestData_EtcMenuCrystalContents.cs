/*
 * Serializable request with no fields of its own, so only what RequestData_Base holds is carried.
 */
using System;

[System.Serializable]
public class RequestData_EtcMenuCrystalContents : RequestData_Base
{

    public RequestData_EtcMenuCrystalContents()
    {
    }

}
