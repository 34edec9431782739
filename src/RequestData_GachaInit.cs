/*
 * Serializable request with no fields of its own beyond RequestData_Base.
 */
using System;

[System.Serializable]
public class RequestData_GachaInit : RequestData_Base
{

    public RequestData_GachaInit()
    {
    }

}
