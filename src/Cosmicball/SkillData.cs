/*
 * Serializable skill record holding fields such as type, cost, timing, level cap and effect ids,
 * plus a current level. Both constructors set the same defaults and differ only in taking a type
 * and name. The accessors map skill_type to ESkillType, scale the stored cost and format levels,
 * showing a fixed "Param" text once the cap is reached.
 */
#region Header

using System;
using UnityEngine;

namespace Cosmicball
{
	[Serializable]
	public class SkillData
	{

		#region Member

		public	int				skill_id;
		public	int				level;
		public	int				skill_type;
		public	string			name;		
		public	string			description;		
		public	int				cost;
		public	int				activate_timing;
		public	int				level_max;
		public 	bool 			restore_disc;
		public	int  			restore_cost;
		/// <summary>
		/// Skipped by serialization, so its value is not carried in serialized data.
		/// </summary>
		[NonSerialized]
		public	bool			is_bonus_skill;
		public	bool			is_allow_double;
		public	int				cut_in_type;
		public	string			motion_resource;
		public	int				group_kind;
		public	int				effect_id;
        public  int             skill_param_id;
        public  int             condition_id;
        public  int             condition_param_id;
        public  int             target_id;
        public  int             special_power;

		#endregion Member

        public SkillData()
        {
            skill_id = 0;
			skill_type = 0;
			cost = 0;
			activate_timing = 0;
			name = string.Empty;
			description = string.Empty;
			cut_in_type = 0;
			effect_id = 0;
            level_max = 0;
            restore_disc = false;
        }

		public	SkillData( int type, string _name )
		{
			skill_id = 0;
			skill_type = type;
			cost = 0;
			activate_timing = 0;
			name = _name;
			description = string.Empty;
			cut_in_type = 0;
			effect_id = 0;
            level_max = 0;
            restore_disc = false;
		}


		/////////////////////////////////////////////////////////////////////////

		#region Accessor

		public 		bool			IsSpecial														{ get { return ( skill_type == (int)AppDefine.ESkillType.Special ); }}
		public		AppDefine.ESkillType		    SkillType	{ 
			get { 
				// Unknown numbers fall back to None rather than producing an undefined enum value.
				if( System.Enum.IsDefined( typeof( AppDefine.ESkillType ), skill_type ) ) {
					return (AppDefine.ESkillType) skill_type;
				}

				return AppDefine.ESkillType.None;
			}
		}

        public string LevelString
        {
            get
            {
                return GetLevelString(level);
            }
        }

		public int Cost {
			get {
				// Integer division truncates: 250 yields 2 and 99 yields 0.
				return cost / 100;
			}
		}

        public string GetLevelString(int lv)
        {
            // Because level_max defaults to 0, a skill whose cap was never set shows the cap text
            // for any level of 0 or more.
            if (lv >= level_max)
            { 
                return( DWLib.TextData.GetText( "Param", 301210 ) );
            }

            return (lv.ToString());
        }

		#endregion Accessor
	}
}
#endregion BattleClass
