using System;

/// <summary>
/// Response to creating a single mode room: the new room's battle id.
/// </summary>
[System.Serializable]
public class ResponseData_SingleModeCreateRoom : ResponseData_Base
{
	// 戦闘ID
	public int battle_id;
}
