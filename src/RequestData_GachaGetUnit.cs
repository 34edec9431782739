/*
 * Serializable request whose unit ID is held as a string rather than an int.
 */
using System;

[System.Serializable]
public class RequestData_GachaGetUnit : RequestData_Base
{
    public string unit_id;
}
