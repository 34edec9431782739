/*
 * Serializable response with the mailbox data, shaped like the present list response.
 */
using System;

[System.Serializable]
public class ResponseData_HomeMailDelete : ResponseData_Base
{
	public Cosmicball.MailBoxData	mailData;				// メール情報
}
