/*
 * Serializable request that adds nothing to RequestData_Base.
 */
using System;

[System.Serializable]
public class RequestData_Notice: RequestData_Base
{
}
