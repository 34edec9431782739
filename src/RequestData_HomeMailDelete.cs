/*
 * Serializable request with an array of mail IDs, which is null until the caller assigns it.
 */
using System;

[System.Serializable]
public class RequestData_HomeMailDelete : RequestData_Base
{
	// チェックをしているメールのID配列
	public int[] mail_ids;
}
