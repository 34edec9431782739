/*
 * Serializable response with a single mailbox data object.
 */
using System;

[System.Serializable]
public class ResponseData_HomeGetPresentList : ResponseData_Base
{
	public Cosmicball.MailBoxData	mailData;			// メール情報
}
