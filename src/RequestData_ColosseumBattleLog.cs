/*
 * Serializable request that adds no fields, so its content is whatever RequestData_Base holds.
 */
using System;

[System.Serializable]
public class RequestData_ColosseumBattleLog : RequestData_Base
{

    public RequestData_ColosseumBattleLog()
    {
    }

}
