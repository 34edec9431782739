using System;

namespace Cosmicball
{
	/// <summary>The earning match a team is in, taken from the server's MoneyMatchData.</summary>
	public class MoneyMatchTeamInfo
	{
		public int stage_id;
		public int team_id;
		public bool isComplete;

		public MoneyMatchTeamInfo( MoneyMatchData data )
		{
			stage_id = data.stage_id;
			team_id = data.team_id;
			// every match of the stage has been played
			isComplete = data.all_match_num > 0 && data.done_match_num >= data.all_match_num;
		}
	}
}
