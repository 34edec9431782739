using System;

namespace Cosmicball
{
	/// <summary>
	/// A team of six units: the formation sent by the server (unit id and panel per slot, slot 0
	/// is the leader), the linked units, the cost limit and the training state.
	/// </summary>
	[Serializable]
	public class TeamData
	{
		public const int SLOT_NUM = 6;

		[Serializable]
		public class FormationData
		{
			public int unit_id;
			public int position_no;
		}

		public int team_id;
		public string name;
		public bool locked;
		public FormationData[] formations;

		// トレーニング
		public int training_id;
		public int training_complete_sec;
		[NonSerialized] public int get_time;

		[NonSerialized] public UnitData[] unitArray;
		[NonSerialized] public int limitCost;
		[NonSerialized] public MoneyMatchTeamInfo moneyMatchInfo;

		public bool IsTraining { get { return training_id > 0; } }

		/// <summary>Seconds left until the training completes, counted from get_time.</summary>
		public int CompleteTime { get { return training_complete_sec - ( DWLib.CMNUtil.nowTime - get_time ); } }

		public bool IsCompleted { get { return IsTraining && CompleteTime <= 0; } }

		public void Init()
		{
			unitArray = new UnitData[ SLOT_NUM ];
			get_time = DWLib.CMNUtil.nowTime;
			if ( formations == null )formations = new FormationData[ SLOT_NUM ];
			for ( int i = 0; i < SLOT_NUM; i++ )
			{
				if ( formations[ i ] == null )formations[ i ] = new FormationData();
			}
		}

		public void ReleaseAllUnit()
		{
			if ( unitArray == null )Init();
			for ( int i = 0; i < SLOT_NUM; i++ )
			{
				if ( unitArray[ i ] != null )
				{
					unitArray[ i ].team_id = 0;
					unitArray[ i ].is_team_leader = false;
				}
				unitArray[ i ] = null;
				formations[ i ].unit_id = 0;
				formations[ i ].position_no = 0;
			}
		}

		public void SetUnit( UnitData unit, int slot, int position )
		{
			if ( unitArray == null )Init();
			unitArray[ slot ] = unit;
			formations[ slot ].unit_id = unit != null ? unit.unit_id : 0;
			formations[ slot ].position_no = position;
			if ( unit != null )unit.team_id = team_id;
		}

		/// <summary>Packs the filled slots to the front in their order; slot 0 becomes the leader.</summary>
		public void FormatSlotOrder()
		{
			if ( unitArray == null )return;

			int next = 0;
			for ( int i = 0; i < SLOT_NUM; i++ )
			{
				if ( unitArray[ i ] == null )continue;
				if ( i != next )
				{
					unitArray[ next ] = unitArray[ i ];
					unitArray[ i ] = null;
					FormationData formation = formations[ next ];
					formations[ next ] = formations[ i ];
					formations[ i ] = formation;
				}
				unitArray[ next ].is_team_leader = next == 0;
				next++;
			}
		}
	}
}
