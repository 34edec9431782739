using System;

/// <summary>
/// Request to receive the presents whose mail IDs are checked.
/// </summary>
[System.Serializable]
public class RequestData_HomeReceivePresent : RequestData_Base
{
	// チェックが入っているメールの id 配列
	public int[] mail_id_list;
}
