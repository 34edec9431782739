/*
 * Battle moments a trait can trigger at; NONE is the zero default.
 */
namespace Battle
{
	public enum TraitTiming
	{
		NONE,
		START,
		BATTLE_START,
		TURN_START,
		PASS,
		SHOT,
		CATCH,
		HIT,
		MISS,
		OUT,
		TURN,
		TURN_END,
		HOMING,
		TURN_COUNT,
		PRE_SHOT
	}
}
