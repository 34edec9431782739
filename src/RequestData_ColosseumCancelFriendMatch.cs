/*
 * Serializable request naming the battle to cancel by its ID, which the constructor assigns.
 */
using System;

[System.Serializable]
public class RequestData_ColosseumCancelFriendMatch : RequestData_Base
{
	//　バトルID
	public int battle_id;

    public RequestData_ColosseumCancelFriendMatch(int id)
    {
        battle_id = id;
    }
}
