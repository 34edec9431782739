using System;

namespace Cosmicball
{
	// Server records that the client passes on without reading their fields.
	[Serializable] public class UserData {}
	[Serializable] public class UserSystemData {}
	[Serializable] public class StaminaData {}
	[Serializable] public class LevelData {}
	[Serializable] public class ResultItemData : ItemData {}
	[Serializable] public class StageMissionData {}

	[Serializable]
	public class SkillParamData
	{
		public int param_id;
	}

	/// <summary>New condition of a unit, sent by the server.</summary>
	[Serializable]
	public class UnitConditionUpdateData
	{
		public int unit_id;
		public int condition;
		public int condition_next_sec;
	}

	/// <summary>New training time of a team, sent by the server.</summary>
	[Serializable]
	public class TeamTrainingUpdateData
	{
		public int team_id;
		public int training_id;
		public int training_complete_sec;
	}
}
