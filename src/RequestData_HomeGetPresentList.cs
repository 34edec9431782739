/*
 * Serializable request holding one page number, which is zero unless the caller sets it.
 */
using System;

[System.Serializable]
public class RequestData_HomeGetPresentList : RequestData_Base
{
	// 取得するプレゼント一覧ページ
	public int page;
}
