/*
 * Serializable request with an unsigned user ID, which its empty constructor leaves at zero.
 */
using System;

[System.Serializable]
public class RequestData_HomeTransferCode : RequestData_Base
{
    public uint user_id;

    public RequestData_HomeTransferCode()
    {
    }
}
