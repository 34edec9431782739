/*
 * Serializable response carrying one serial code result object.
 */
using System;

[System.Serializable]
public class ResponseData_HomeSerialInputCode : ResponseData_Base
{
	// 認証結果
	public Cosmicball.SerialCodeResult result;
}
