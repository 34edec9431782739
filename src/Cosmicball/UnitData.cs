/*
 * A serializable record of one owned unit, extending CharaData with server-sent stats, growth,
 * fusion, limit-break and skill slot data. The NonSerialized fields are not part of the received
 * data and stay at their defaults until other code fills them. The helper methods read these
 * fields. A unit id of -1 marks a helper, a positive team_id marks team membership, and job
 * offsets the text ids. Slot lookups scan slotArray and tolerate a null array or null entries. The
 * condition timer compares the seconds since condition_update_time with condition_next_sec.
 */
using System;
using System.Collections.Generic;

namespace Cosmicball
{
	/// <summary>
	/// A unit the player owns: the character plus its stats, growth, fusion and limit-break values
	/// and its skill slots.
	/// </summary>
	[Serializable]
	public class UnitData : CharaData
	{
		public const string HEADER_HP = "HP";
		public const string HEADER_STR = "STR";
		public const string HEADER_AGI = "AGI";
		public const string HEADER_VIT = "VIT";
		public const string HEADER_DEX = "DEX";

		public enum EUnitTeamStatus
		{
			Normal,
			TrainingNow,		// トレーニング中
			TrainingEnd,		// トレーニング完了
			MoenyMatchNow,		// お金稼ぎ中
			MoenyMatchEnd,		// お金稼ぎ完了
		}

		public int unit_id;
		public int team_id;
		public bool is_team_leader;
		public EUnitTeamStatus team_status;
		public int job;
		public int cost;
		public int growth_id;

		// ステータス
		public int hp;
		public int str;
		public int agi;
		public int vit;
		public int dex;
		public int hp_min;
		public int str_min;
		public int agi_min;
		public int vit_min;
		public int dex_min;
		public int hp_max;
		public int str_max;
		public int agi_max;
		public int vit_max;
		public int dex_max;

		// 強化による加算値
		public int add_hp;
		public int add_str;
		public int add_agi;
		public int add_vit;
		public int add_dex;

		// 素材にした時の上昇値と、強化できる上限
		public bool is_material;
		public int hp_fusion_add;
		public int str_fusion_add;
		public int agi_fusion_add;
		public int vit_fusion_add;
		public int dex_fusion_add;
		public int exp_fusion_add;
		public int hp_fusion_max;
		public int str_fusion_max;
		public int agi_fusion_max;
		public int vit_fusion_max;
		public int dex_fusion_max;
		public int reinforce_cost;

		// レベル
		public int exp;
		public int exp_from;
		public int exp_to;
		public int level_max;
		public int level_limitbreak_max;

		// 限界突破
		public int limitbreak_material_id;
		[NonSerialized] public UnitLimitBreakMaterialInfo limit_break_info;

		// スキル
		public int ability_num;
		public SkillSlotData[] slotArray;
		public int[] panel_param_ids;
		[NonSerialized] public SkillParamData[] panelArray;

		// コンディション
		public int condition;
		public int condition_next_sec;
		/// <summary>
		/// The nowTime at which the condition was received; ShouldRequireNewCondition counts from
		/// it.
		/// </summary>
		[NonSerialized] public int condition_update_time;

		public bool is_club_avatar;

		/// <summary>Helpers stand in a formation under the unit id -1.</summary>
		public bool IsHelper { get { return unit_id == -1; } }

		/// <summary>
		/// A team_id of 0 means no team; TeamData.ReleaseAllUnit sets it back to 0.
		/// </summary>
		public bool IsTeam { get { return team_id > 0; } }

		/// <summary>
		/// The text id is the base plus job, so job 2 reads text 300502 here and 300552 for the
		/// sprite.
		/// </summary>
		public string JobName { get { return DWLib.TextData.GetText( "Param", 300500 + job ); } }
		public string JobSpriteName { get { return DWLib.TextData.GetText( "Param", 300550 + job ); } }

		public static UnitData CreateHelperData()
		{
			UnitData helper = new UnitData();
			// Only the id is set; every other field keeps its default.
			helper.unit_id = -1;
			return helper;
		}

		public bool IsSkillLearned( int skillId )
		{
			if ( slotArray == null )return false;

			foreach ( SkillSlotData slot in slotArray )
			{
				if ( slot != null && slot.skill_id == skillId )return true;
			}
			return false;
		}

		/// <summary>
		/// The condition counts down condition_next_sec from the time it was received; once that
		/// has passed the server must be asked for the new condition.
		/// </summary>
		public bool ShouldRequireNewCondition( int nowTime )
		{
			// With condition_next_sec 600 and condition_update_time 1000, nowTime 1599 gives false
			// and 1600 gives true. A value of 0 or less never asks.
			return condition_next_sec > 0 && nowTime - condition_update_time >= condition_next_sec;
		}

		public SkillSlotData GetSpecialActiveSkillSlot()
		{
			return FindSlot( AppDefine.ESkillSlotType.SpecialActive );
		}

		public SkillSlotData GetUniquePassiveSkillSlot()
		{
			return FindSlot( AppDefine.ESkillSlotType.UniqueProperty );
		}

		/// <summary>Unique and normal passive slots, in slot order.</summary>
		public List<SkillSlotData> GetPassiveSkillSlotList()
		{
			List<SkillSlotData> list = new List<SkillSlotData>();
			if ( slotArray == null )return list;

			foreach ( SkillSlotData slot in slotArray )
			{
				if ( slot == null )continue;
				// Empty slots of these two types are kept, unlike in GetNormalPassiveSkillSlotNum,
				// which also checks IsSkill.
				if ( slot.SkillSlotType == AppDefine.ESkillSlotType.UniqueProperty || slot.SkillSlotType == AppDefine.ESkillSlotType.NormalProperty )
				{
					list.Add( slot );
				}
			}
			// The returned order is whatever SortByType gives, not the order of slotArray.
			list.Sort( SkillSlotData.SortByType );
			return list;
		}

		public int GetNormalPassiveSkillSlotNum()
		{
			int count = 0;
			if ( slotArray == null )return count;

			foreach ( SkillSlotData slot in slotArray )
			{
				if ( slot != null && slot.IsSkill && slot.SkillSlotType == AppDefine.ESkillSlotType.NormalProperty )count++;
			}
			return count;
		}

		SkillSlotData FindSlot( AppDefine.ESkillSlotType type )
		{
			if ( slotArray == null )return null;

			foreach ( SkillSlotData slot in slotArray )
			{
				// The first slot of the type wins; null comes back if there is none.
				if ( slot != null && slot.SkillSlotType == type )return slot;
			}
			return null;
		}
	}
}
