/*
 * Serializable request for a friend match entry, holding the opponent ID, the team number, and a
 * helper user and unit.
 */
using System;

[System.Serializable]
public class RequestData_ColosseumEntryFriendMatch : RequestData_Base
{
	//　選択したチーム 1〜11 
	public int 		select_team_no;

	// フレンドのID
	public int 		friend_id;

	//サポートキャラを使うフレンドのユーザーID
	public int help_user_id;

	//サポートフレンドの選択したユニットID
	public int help_unit_id;

    /// <summary>
    /// The argument order differs from the field order: friend ID comes first, then team number,
    /// then helper user ID and helper unit ID.
    /// </summary>
    public RequestData_ColosseumEntryFriendMatch(int id, int no, int helperUser, int helperUnit)
    {
        friend_id = id;
        select_team_no = no;
        help_user_id = helperUser;
        help_unit_id = helperUnit;
    }
}
