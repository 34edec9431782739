/*
 * Serializable response holding an array of serial code exchange groups.
 */
using System;

[System.Serializable]
public class ResponseData_HomeSerialGetGroupList : ResponseData_Base
{
	public Cosmicball.SerialCodeGroupData[] group_list;				// シリアルコードの交換項目リスト
}
