/*
 * Serializable response whose only field is an int array named info.
 */
using System;

[System.Serializable]
public class ResponseData_Notice : ResponseData_Base
{
	public int[]		info;
}
