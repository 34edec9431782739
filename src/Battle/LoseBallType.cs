/*
 * Enumerates ball-loss causes; the shot and curb causes come in NR/SP pairs.
 */
namespace Battle
{
	public enum LoseBallType
	{
		SHOT_HIT_NR,
		SHOT_HIT_SP,
		EMPTY_SHOT_NR,
		EMPTY_SHOT_SP,
		CURB_NR,
		CURB_SP,
		BATTLE_START,
		DEATH_WARRANT,
		LOOP_CHECK
	}
}
