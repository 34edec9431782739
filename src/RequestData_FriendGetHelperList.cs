/*
 * Serializable request that identifies a room by its type, stage and owner ID when asking for
 * helpers.
 */
using System;

[System.Serializable]
public class RequestData_FriendGetHelperList : RequestData_Base
{
    public int roomType;    // 対象ルームの種類
    public int stageId;    // 対象ルームのステージID
    public int friendId; // 対象ルームのオーナーID。前回と変わっていなければ、responseのfriendDataは省略される
}
