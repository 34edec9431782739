/// <summary>
/// Paths of the game server's requests, appended to the base url.
/// </summary>
public class HttpRequestDefine
{
	public const string SINGLEMODE_CREATE_ROOM = "singlemode/create_room";
	public const string COLOSSEUM_UPDATE_BATTLE_FORMATION = "colosseum/update_battle_formation";
	public const string COLOSSEUM_WAIT_READY_POLLING = "colosseum/wait_ready_polling";
	public const string TUTORIAL_SET_PROGRESS = "tutorial/set_progress";
}
