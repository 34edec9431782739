/*
 * Serializable request that adds no fields, so only RequestData_Base content is carried.
 */
using System;

[System.Serializable]
public class RequestData_HomeSerialGetGroupList : RequestData_Base
{

    public RequestData_HomeSerialGetGroupList()
    {
    }

}
