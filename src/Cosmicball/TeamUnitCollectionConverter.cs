/*
 * Static helpers that turn server arrays of skills, skill items, skill params, units, teams,
 * special-mix combos and limit-break data into dictionaries or lists, then link the objects to
 * each other: skills into unit slots and skill items, params into unit panels, units into team
 * slots, items into limit-break material info, and that info into units. The lookup dictionaries
 * must be built before the linking calls, so skills and params come before ConvertUnitDictionary,
 * units before ConvertTeamDictionary, and limit-break items before material info and
 * AttachMaterialInfoToUnit. Most Convert methods create the target through ref when it is null and
 * keep the first entry for a repeated key. Team membership, leader flags, team status, club avatar
 * and money-match info are stamped onto the shared UnitData and TeamData objects.
 * RuntimeData.dictSpecialMixUnit and RuntimeData.HelperUnit are also read or written.
 */
namespace Cosmicball
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using DWLib;

	/// <summary>
	/// Holds no fields of its own; all state lives in the collections passed in and in RuntimeData.
	/// </summary>
	public class TeamUnitCollectionConverter
	{
		/// <summary>
		/// Keys by skill id and level through SetData(skillData); the first entry for a key wins
		/// and later duplicates are ignored. A null array returns before dictSkill is created, so
		/// it can stay null.
		/// </summary>
		public static void ConvertSkillData( ref Dictionary<SkillDataKey,SkillData> dictSkill, SkillData[] skillArray )
		{
			if ( skillArray == null )return;
			if ( dictSkill == null )dictSkill = new Dictionary<SkillDataKey, SkillData>();

			SkillDataKey key = new SkillDataKey();

			foreach ( SkillData skillData in skillArray )
			{
				key.SetData( skillData );

				if ( skillData != null && dictSkill.ContainsKey( key ) == false )
				{
					dictSkill.Add( key, skillData );
				}
			}
		}

		/**************************************************************************/
		/// <summary>
		/// 特別合成対象カテゴリ（言葉的にフュージョンではないが・・・）
		/// </summary>
		/// <param name="dictUnit"></param>
		/// <param name="unitArray"></param>
		public static void ConvertUnitFusionSpDict( ref Dictionary<int, UnitData> dictUnit, UnitData[] unitArray )
		{
			// A null array returns before dictUnit is created, so a null dictionary stays null.
			if ( unitArray == null )return;
			if ( dictUnit== null )dictUnit = new Dictionary<int, UnitData>();

			foreach ( UnitData unitData in unitArray )
			{
				if ( unitData == null )continue;

				// Keyed by item_id, not unit_id, so two units of the same kind collapse into the
				// first one seen.
				if ( dictUnit.ContainsKey( unitData.item_id ) == false )
				{
					dictUnit.Add( unitData.item_id, unitData );
				}
			}
		}
		/**************************************************************************/
		public static void SetSkillInfoToSkillItemData( Dictionary<int,SkillItemData> dictItem, Dictionary<SkillDataKey,SkillData> dictSkill )
		{
			// Reuses one key for the lookups and matches each item on its unit_skill_id and
			// unit_skill_level.
			if ( dictItem == null || dictSkill == null )return;

			SkillDataKey key = new SkillDataKey();

			foreach ( SkillItemData skillItemData in dictItem.Values )
			{
				if ( skillItemData == null )continue;

				key.SetData( skillItemData.unit_skill_id, skillItemData.unit_skill_level );

				if ( dictSkill.ContainsKey( key ) )
				{
					skillItemData.install_skill = dictSkill[ key ];
				}
				else
				{
					// Clearing on a miss means no item keeps a skill left over from an earlier
					// call.
					skillItemData.install_skill = null;

				}
			}
		}

		/// <summary>
		/// Linear scan over install_skill, so it finds nothing until SetSkillInfoToSkillItemData
		/// has linked skills; if several items hold the same skill id and level, the first in
		/// dictionary order is returned.
		/// </summary>
		public static SkillItemData GetSkillItemDataFromSkillData( Dictionary<int,SkillItemData> dictItem, SkillData data )
		{
			if ( dictItem == null || data == null )return null;
			
			foreach ( SkillItemData skillItemData in dictItem.Values )
			{
				if ( skillItemData == null )continue;
				if ( skillItemData.install_skill == null )continue;

				if ( skillItemData.install_skill.skill_id == data.skill_id
				 &&  skillItemData.install_skill.level    == data.level )
				{
					return skillItemData;
				}
			}

			return null;
		}

		public static void ConvertSkillItemData( ref Dictionary<int,SkillItemData> dictItem, SkillItemData[] items )
		{
			// Unlike the other converters, the dictionary is created even when items is null.
			if ( dictItem == null )
			{
				dictItem = new Dictionary<int, SkillItemData>();
			}

			if ( items == null )return;

			foreach ( SkillItemData item in items )
			{
				if ( item == null )continue;

				int key = item.item_id;

				// Later entries replace earlier ones with the same item_id, so the newest data
				// wins; both branches have the same effect as a plain indexer assignment.
				if ( dictItem.ContainsKey( key ) == false )
				{
					dictItem.Add( key, item );
				}
				else
				{
					dictItem[ key ] = item;
				}
			}
		}

		/// <summary>
		/// Keyed by param_id; the first entry wins and nulls are skipped. A null array leaves
		/// dictSkillParam untouched.
		/// </summary>
		public static void ConvertSkillParamData( ref Dictionary<int,SkillParamData> dictSkillParam, SkillParamData[] skillParamArray )
		{
			if ( skillParamArray == null )return;
			if ( dictSkillParam == null )dictSkillParam = new Dictionary<int, SkillParamData>();

			foreach ( SkillParamData skillParamData in skillParamArray )
			{
				if ( skillParamData != null && dictSkillParam.ContainsKey( skillParamData.param_id ) == false )
				{
					dictSkillParam.Add( skillParamData.param_id, skillParamData );
				}
			}
		}

		/// <summary>
		/// Looks up the same skill id at level + 1. For example, a level 3 skill looks for
		/// (skill_id, 4); a null result means no entry for that level exists, which callers can
		/// treat as the top level.
		/// </summary>
		public static SkillData GetNextLevelSkill( SkillData data, Dictionary<SkillDataKey,SkillData> dictSkill )
		{
			if ( data == null )return null;

			SkillDataKey key = new SkillDataKey();

			key.SetData( data.skill_id, data.level + 1 );

			if ( dictSkill.ContainsKey( key ) == false )return null;

			return dictSkill[ key ];
		}

		//keyはUnitData.unit_idで変換されます。
		//dictSkill : keyはskill_id, levelで変換されます。省略可能
		//dictSkillParam : keyはparagm_idで変換されます。省略可能
		public static bool ConvertUnitDictionary( ref Dictionary<int,UnitData> dictUnit, UnitData[] unitArray, Dictionary<SkillDataKey,SkillData> dictSkill = null, Dictionary<int, SkillParamData> dictSkillParam = null, int unitLimit = -1 )
		{
			// Becomes true when at least one new unit was turned away by the limit; this is the
			// return value.
			bool limitOutUnit = false;

			if ( unitArray == null )return false;
			if ( dictUnit == null )dictUnit = new Dictionary<int, UnitData>();

			// With unitLimit below 0, every array entry may be added. Otherwise only the free room
			// is allowed: limit 100 with 98 units held gives 2. A dictionary already over the
			// limit gives a negative count, so no new unit is added.
			int   canAddCount = unitArray.Length;
			if ( unitLimit >= 0 )
			{
				canAddCount = ( unitLimit - dictUnit.Count );
			}

			// Read once, so every unit added in this call gets the same timestamp.
			int nowTime = CMNUtil.nowTime;

			foreach ( UnitData unitData in unitArray )
			{
				if ( unitData == null )continue;
				//特別合成でマスターにしておく
				if(RuntimeData.dictSpecialMixUnit != null && RuntimeData.dictSpecialMixUnit.ContainsKey( unitData.item_id ))
				{
					if(RuntimeData.dictSpecialMixUnit[ unitData.item_id ] != null)
					{
						RuntimeData.dictSpecialMixUnit[ unitData.item_id ].num = 1;
					}
				}
				
				// Units already held by unit_id are skipped and do not use up the limit.
				if ( dictUnit.ContainsKey( unitData.unit_id ) == true )continue;

				// Units over the limit still get their skills and panel params linked but are
				// never added. Only the flag records them, for the caller.
				if ( canAddCount <= 0 )
				{
					SetSkillToUnit( unitData, dictSkill );
					SetSkillParamToUnit( unitData, dictSkillParam );
					limitOutUnit = true;
					continue;
				}

				canAddCount--;

				unitData.condition_update_time = nowTime;//コンディション回復計算用に、今その時間に設定しておく

				// Team membership is cleared here and set again later by ConvertTeamDictionary or
				// SetUnitTeam.
				unitData.team_id = 0;
				
				SetSkillToUnit( unitData, dictSkill );
				SetSkillParamToUnit( unitData, dictSkillParam );

				dictUnit.Add( unitData.unit_id, unitData );


			}

			return limitOutUnit;
		}

		/// <summary>
		/// Slots whose skill id and level have no entry keep whatever skill they already held;
		/// nothing is cleared.
		/// </summary>
		public static void SetSkillToUnit( UnitData unit, Dictionary<SkillDataKey, SkillData> dictSkill )
		{
			if ( unit == null || dictSkill == null )return;
			if ( unit.slotArray == null )return;

			SkillDataKey key = new SkillDataKey();

			foreach ( SkillSlotData slot in unit.slotArray )
			{
				if ( slot == null )continue;

				key.SetData( slot.skill_id, slot.skill_level );

				if ( dictSkill.ContainsKey( key ) == true )
				{
					slot.skill = dictSkill[ key ];
				}
			}
		}

		/// <summary>
		/// Returns before allocating when the dictionary is null. Otherwise it fills up to 9 panels
		/// by index from panel_param_ids, which must have at least 9 entries. Ids with no entry
		/// leave that panel as it was.
		/// </summary>
		public static void SetSkillParamToUnit( UnitData unit, Dictionary<int, SkillParamData> dictSkillParam )
		{
			if ( unit == null )return;
			if ( dictSkillParam == null )return;

			if ( unit.panelArray == null )
			{
				unit.panelArray = new SkillParamData[ 9 ];
			}

			for ( int i = 0; i < 9; i++ )
			{
				int paramId = unit.panel_param_ids[ i ];

				if ( dictSkillParam.ContainsKey( paramId ) == true )
				{
					unit.panelArray[ i ] = dictSkillParam[ paramId ];
				}
				
			}
		}

		/// <summary>
		/// チームデータをコンバート
		/// </summary>
		/// <param name="dictTeam"></param>
		/// <param name="teamArray"></param>
		/// <param name="dictUnit">チーム辞書に変換する前に先にユニット辞書を保っていないといけません</param>
		/// <param name="teamLimitCost"></param>
		public static void ConvertTeamDictionary(ref Dictionary<int,TeamData> dictTeam, TeamData[] teamArray, Dictionary<int,UnitData> dictUnit, int teamLimitCost = 0)
		{
			// The team dictionary exists after this call even when the later null check returns
			// early.
			if ( dictTeam == null )dictTeam = new Dictionary<int, TeamData>();

			// dictUnit must already be filled, since slots are resolved from it by formation
			// unit_id.
			if ( teamArray == null || dictUnit == null )return;
			
			foreach (TeamData teamData in teamArray)
			{
				teamData.Init();

				// Each slot is filled from its formation. A held unit is linked and stamped with
				// the team id, and slot 0 becomes leader. Id -1 gets a new helper unit. Any other
				// id leaves the slot as Init left it.
				for ( int i = 0; i < TeamData.SLOT_NUM; i++ )
				{
					int  id = teamData.formations[i].unit_id;

					if ( dictUnit.ContainsKey(id) )
					{
						teamData.unitArray[i] = dictUnit[id];
						teamData.unitArray[i].team_id = teamData.team_id;
						teamData.unitArray[i].is_team_leader = i == 0;

					}
					else if ( id == -1 )
					{
						teamData.unitArray[i] = UnitData.CreateHelperData();
					}

					teamData.limitCost = teamLimitCost;

				}

				// Runs after every slot is filled so that each linked unit gets the team's
				// training or money-match status.
				SetTeamStatusToUnit( teamData );

				// Dictionary.Add throws ArgumentException for a team_id already present, so
				// dictTeam must not already hold these teams.
				dictTeam.Add(teamData.team_id, teamData);

				teamData.FormatSlotOrder();
			}
		}
		
		/**************************************************************************/
		//特別合成
		public static void ConvertSpecialMixCombi( ref List<UnitSpecialMixCombi> listCombi, UnitSpecialMixCombi[] combiArray )
		{
			if ( listCombi == null )
			{
				listCombi = new List<UnitSpecialMixCombi>();
			}

			if ( combiArray == null )return;
			
			foreach ( UnitSpecialMixCombi combi in combiArray )
			{
				listCombi.Add( combi );
			}
		}
		/// <summary>
		/// Adds one try to every combo that matches all three ids, so each duplicate entry is
		/// counted too.
		/// </summary>
		public static void SetSpecialMixCombi( List<UnitSpecialMixCombi> listCombi, int base_item_id, int material_item_id, int result_item_id )
		{
			if ( listCombi == null )return;
			
			foreach ( UnitSpecialMixCombi combi in listCombi )
			{
				if ( combi == null )continue;
				if ( combi.base_id == base_item_id
				 &&  combi.material_id == material_item_id
				 &&  combi.result_id == result_item_id )
				{
					combi.try_num++;
				}
			}
		}
		
		/// <summary>
		/// Never returns null. The continue after each match stops a combo whose base and material
		/// both equal item_id from being added twice.
		/// </summary>
		public static List<UnitSpecialMixCombi> GetUnitSpCombiList( List<UnitSpecialMixCombi> listCombi, int item_id )
		{
			List<UnitSpecialMixCombi> listItemCombi = new List<UnitSpecialMixCombi>();

			if ( listCombi == null )return listItemCombi;

			foreach(UnitSpecialMixCombi combi in listCombi)
			{
				if( combi == null )continue;
				
				if( combi.base_id == item_id )
				{
					listItemCombi.Add( combi );
					continue;
				}
				
				if( combi.material_id == item_id )
				{
					listItemCombi.Add( combi );
					continue;
				}
				
				
			}
			
			return listItemCombi;
		}
		
		/// <summary>
		/// Matches only base and material and ignores result_id, so when several combos share the
		/// pair the first in list order wins.
		/// </summary>
		public static UnitSpecialMixCombi GetUnitSpecialMixCombi( List<UnitSpecialMixCombi> listCombi, int baseId, int materialId )
		{
			if ( listCombi == null )return null;

			foreach(UnitSpecialMixCombi combi in listCombi)
			{
				if( combi != null )
				{
					if( combi.base_id == baseId && combi.material_id == materialId )
					{
						return combi;
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Picks one text by precedence: a known combo, then same job and race, then same job only,
		/// then same race only, then the default. For example, a base and material with the same
		/// job but different races get text 36112 with the base unit's job name and sprite. Sprite
		/// names are wrapped in braces before formatting. A null unit gives an empty string.
		/// </summary>
		public static string GetUnitMixForecastString( List<UnitSpecialMixCombi> listCombi, UnitData baseUnit, UnitData materialUnit )
		{
			if ( baseUnit == null || materialUnit == null )return string.Empty;

			UnitSpecialMixCombi existCombi = GetUnitSpecialMixCombi( listCombi, baseUnit.item_id, materialUnit.item_id );
			
			if( existCombi != null )
			{
				return TextData.GetText( "ClubHouse", 36111 );
			}
			
			if( baseUnit.job == materialUnit.job
			 && baseUnit.race == materialUnit.race )
			{
				return CMNUtil.StrFormat( TextData.GetText( "ClubHouse", 36114 ), new string[]{
				    baseUnit.JobName,
				    "{" + baseUnit.JobSpriteName + "}",
				    baseUnit.RaceName,
				    "{" + baseUnit.RaceSpriteName + "}" } );
			}

			if( baseUnit.job == materialUnit.job )
			{
				return CMNUtil.StrFormat( TextData.GetText( "ClubHouse", 36112 ), new string[]{
				                         baseUnit.JobName,
				                         "{" + baseUnit.JobSpriteName + "}" } );
			}

			if( baseUnit.race == materialUnit.race )
			{
				return CMNUtil.StrFormat( TextData.GetText( "ClubHouse", 36113 ), new string[]{
				                         baseUnit.RaceName,
				                         "{" + baseUnit.RaceSpriteName + "}" } );
			}
			
			return TextData.GetText( "ClubHouse", 36110 );
		}

		/**************************************************************************/
		/// <summary>
		/// 各チームの助っ人枠を指定の助っ人ユニットに差し替える
		/// </summary>
		/// <param name="dictTeam"></param>
		/// <param name="dictUnit"></param>
		public static void ReplaceHelperUnit( Dictionary<int, TeamData> dictTeam, Dictionary<int,UnitData> dictUnit, UnitData helper )
		{
			// A null helper is replaced by fresh helper data, so every team's helper slots are
			// always filled.
			if ( dictTeam == null )return;
			if ( helper == null )
			{
				helper = UnitData.CreateHelperData();
			}

			// Forced to -1 so the helper matches the marker that formations use for helper slots.
			// Every team's helper slots share this one instance.
			helper.unit_id = -1;

			foreach ( TeamData teamData in dictTeam.Values )
			{
				for ( int i = 0; i < TeamData.SLOT_NUM; i++ )
				{
					int id = teamData.formations[ i ].unit_id;
					
					// Regular slots are relinked from dictUnit, but their team_id, leader flag and
					// status are not restamped here.
					if ( dictUnit.ContainsKey( id ) )
					{
						teamData.unitArray[ i ] = dictUnit[ id ];
						
					}
					else if ( id == -1 )
					{
						teamData.unitArray[ i ] = helper;
					}
				}
			}

			// Stored for later reads through RuntimeData.
			RuntimeData.HelperUnit = helper;
		}

		/// <summary>
		/// Recomputes unit statuses for every team, for use after training or match info changes.
		/// </summary>
		public static void SetAllTeamStatusToUnit( Dictionary<int,TeamData> dictTeam )
		{
			if ( dictTeam == null )return;
			
			foreach (TeamData teamData in dictTeam.Values)
			{
				if ( teamData != null )
				{
					SetTeamStatusToUnit( teamData );	
				}
			}
		}

		/**************************************************************************/

		public static void SetUnlockTeamNumber( Dictionary<int, TeamData> dictTeam, int num )
		{
			// Unlocks team ids 1 through num, which assumes team ids run from 1. For example, num
			// 3 unlocks teams 1, 2 and 3 and skips any id that is missing. Teams above num are not
			// locked again.
			if ( dictTeam == null )return;
			
			for ( int i = 1; i <= num; i++ )
			{
				if ( dictTeam.ContainsKey(i) == false )continue;

				TeamData teamData = dictTeam[ i ];

				if ( teamData == null )continue;

				teamData.locked = false;
			}
		}

		/// <summary>
		/// Counts unlocked teams; null entries are not counted.
		/// </summary>
		public static int GetUnlockTeamNumber( Dictionary<int,TeamData> dictTeam  )
		{
			if ( dictTeam == null )return 0;

			int result = 0;

			foreach ( TeamData teamData in dictTeam.Values )
			{
				if ( teamData != null && teamData.locked == false )
				{
					result++;
				}
			}

			return result;
		}

		/// <summary>
		/// Training takes precedence over money-match info. A training team that also has match
		/// info still gets TrainingNow or TrainingEnd. unitArray must hold at least SLOT_NUM
		/// entries.
		/// </summary>
		public static void SetTeamStatusToUnit( TeamData team )
		{
			if ( team == null ) return;
			
			for ( int i = 0; i < TeamData.SLOT_NUM; i++ )
			{
				if ( team.unitArray[ i ] == null )continue;

				if ( team.IsTraining )
				{
					if ( team.IsCompleted )
					{
						team.unitArray[ i ].team_status = UnitData.EUnitTeamStatus.TrainingEnd;
					}
					else
					{
						team.unitArray[ i ].team_status = UnitData.EUnitTeamStatus.TrainingNow;
					}
				}
				else if ( team.moneyMatchInfo != null )
				{

					if ( team.moneyMatchInfo.isComplete )
					{
						team.unitArray[ i ].team_status = UnitData.EUnitTeamStatus.MoenyMatchEnd;
					}
					else
					{
						team.unitArray[ i ].team_status = UnitData.EUnitTeamStatus.MoenyMatchNow;
					}
				}
				else
				{
					team.unitArray[ i ].team_status = UnitData.EUnitTeamStatus.Normal;
				}
			}
		}


		/// <summary>
		/// Returns the distinct limitbreak_material_id values in HashSet enumeration order, which
		/// is not defined. An empty dictionary gives null rather than an empty array.
		/// </summary>
		public static int[] CollectUserLimitBreakMaterialIds( Dictionary<int, UnitData> dictUnit )
		{
			if ( dictUnit == null )return null;

			HashSet<int> hashMaterial = new HashSet<int>();

			foreach ( UnitData unitData in dictUnit.Values )
			{
				int materialId = unitData.limitbreak_material_id;

				if ( hashMaterial.Contains( materialId ) == false )
				{
					hashMaterial.Add( materialId );
				}
			}

			if ( hashMaterial.Count <= 0 )return null;

			int[] idArray = new int[hashMaterial.Count];
			hashMaterial.CopyTo( idArray );

			return idArray;
		}
		/**************************************************************************/
		//ユーザーが持っているチームで、まだトレーニング中のチームが存在するか
		public static bool IsExistsTrainingTeam( Dictionary<int, TeamData> dictTeam  )
		{
			if ( dictTeam == null )return false;

			foreach ( TeamData teamData in dictTeam.Values  )
			{
				if ( teamData != null && teamData.locked == false && teamData.IsTraining == true )
				{
					return true;
				}
			
			}
			return false;
		}

		/**************************************************************************/
		public static int[] CollectNewConditionRequireIds( Dictionary<int,UnitData> dictUnit )
		{
			if ( dictUnit == null )return null;

			int nowTime = CMNUtil.nowTime;

			List<int> listId = new List<int>();

			foreach ( UnitData unitData in dictUnit.Values )
			{
				if( unitData == null )continue;

				if ( unitData.ShouldRequireNewCondition( nowTime ) == true )
				{
					listId.Add( unitData.unit_id );
				}
			}

			int[] idArray = new int[ listId.Count ];
			listId.CopyTo( idArray );

			return idArray;
		}



		/**************************************************************************/
		public static void ConvertLimitBreakItemInfoDictionary( ref Dictionary<int, LimitBreakItem> dictLimitBreakItem, LimitBreakItem[] limitBreakItemArray )
		{
			if ( limitBreakItemArray == null )return;
			if ( dictLimitBreakItem== null )dictLimitBreakItem = new Dictionary<int, LimitBreakItem>();
			
			foreach ( LimitBreakItem limitBreakItem in limitBreakItemArray )
			{
				if ( limitBreakItem == null )continue;

				if ( dictLimitBreakItem.ContainsKey( limitBreakItem.item_id ) == false )
				{
					dictLimitBreakItem.Add( limitBreakItem.item_id, limitBreakItem );
				}
				else
				{
					// The existing instance is kept and only num is copied. Any ItemCost already
					// linked to it through SetLimitBreakMaterialItem therefore sees the new count.
					dictLimitBreakItem[ limitBreakItem.item_id ].num = limitBreakItem.num;
				}
			}
		}
		/// <summary>
		/// The item dictionary must be built first, since each new info's costs are linked to items
		/// as it is added. Info already held for a material id is kept and not relinked.
		/// </summary>
		public static void ConvertLimitBreakMaterialInfoDictionary( ref Dictionary<int, UnitLimitBreakMaterialInfo> dictLimitBreakInfo,
		                                                           UnitLimitBreakMaterialInfo[] limitBreakInfoArray,
		                                                           Dictionary<int, LimitBreakItem> dictLimitBreakItem )
		{
			if ( dictLimitBreakInfo== null )dictLimitBreakInfo = new Dictionary<int, UnitLimitBreakMaterialInfo>();
			
			if ( limitBreakInfoArray == null || dictLimitBreakItem == null )return;
			
			foreach ( UnitLimitBreakMaterialInfo limitBreakInfo in limitBreakInfoArray )
			{
				if ( limitBreakInfo == null )continue;
				
				if ( dictLimitBreakInfo.ContainsKey( limitBreakInfo.limitbreak_material_id ) == false )
				{
					SetLimitBreakMaterialItem( limitBreakInfo, dictLimitBreakItem );
					dictLimitBreakInfo.Add( limitBreakInfo.limitbreak_material_id, limitBreakInfo );
				}
			}
		}
		
		/// <summary>
		/// Costs whose item_id has no entry keep their previous itemData.
		/// </summary>
		private static void SetLimitBreakMaterialItem( UnitLimitBreakMaterialInfo info,  Dictionary<int, LimitBreakItem> dictLimitBreakItem )
		{
			if ( info == null || dictLimitBreakItem == null )return;

			if ( info.items == null )return;

			foreach ( UnitLimitBreakMaterialInfo.ItemCost cost in info.items )
			{
				if ( dictLimitBreakItem.ContainsKey( cost.item_id ) )
				{
					cost.itemData = dictLimitBreakItem[ cost.item_id ];
				}
			}
		}


		/// <summary>
		/// Units whose material id has no entry keep their previous limit_break_info.
		/// </summary>
		public static void AttachMaterialInfoToUnit( Dictionary<int, UnitData> dictUnit, Dictionary<int, UnitLimitBreakMaterialInfo> dictLimitBreakInfo )
		{
			if ( dictUnit== null || dictLimitBreakInfo == null )return;
			
			foreach ( UnitData unitData in dictUnit.Values )
			{
				if ( unitData == null )continue;

				if ( dictLimitBreakInfo.ContainsKey( unitData.limitbreak_material_id ) )
				{
					unitData.limit_break_info = dictLimitBreakInfo[ unitData.limitbreak_material_id ];
				}
			}
		}

		/**************************************************************************/
		//お金稼ぎ情報を各チームにセットする。
		public static void AttachMoneyMatchInfoToTeam(Dictionary<int,TeamData> dictTeam, MoneyMatchTeamInfo matchInfo )
		{
			// Every team's earning-match info is cleared first, and its units' status with it, so
			// a null or stage-less matchInfo leaves no team in a match.
			if ( dictTeam== null )return;

			foreach ( TeamData teamData in dictTeam.Values )
			{
				if ( teamData != null )
				{
					teamData.moneyMatchInfo = null;
					SetTeamStatusToUnit( teamData );
				}
			}

			if ( matchInfo == null)return;

			if( matchInfo.stage_id <= 0 )return;
			
			// A match for a team id that is not held leaves every team cleared.
			if ( dictTeam.ContainsKey( matchInfo.team_id) == false )
			{
				return;
			}

			TeamData team = dictTeam[ matchInfo.team_id ];

			if ( team == null )return;

			// Status is refreshed only for this team; the clearing loop above already reset every
			// other team.
			team.moneyMatchInfo = matchInfo;
			SetTeamStatusToUnit( team );
		}
		
		//MoneyMatchDataの配列からお金稼ぎ情報をセットする。
		public static void AttachMoneyMatchArrayToTeam(Dictionary<int,TeamData> dictTeam, MoneyMatchData[] moneyMatchArray)
		{
			// Unlike AttachMoneyMatchInfoToTeam, a null array returns before clearing, so existing
			// match info is kept.
			if ( dictTeam== null )return;

			if( moneyMatchArray == null )return;



			foreach ( TeamData teamData in dictTeam.Values )
			{
				if ( teamData != null )
				{
					teamData.moneyMatchInfo = null;
				}
			}

			// Each valid entry gets its own new info object. A later entry with the same team_id
			// replaces an earlier one. A stage_id of 0 or less is skipped, as in the single-info
			// version.
			foreach(MoneyMatchData matchData in moneyMatchArray)
			{
				if ( matchData == null )continue;

				if( matchData.stage_id <= 0 )continue;

				if ( dictTeam.ContainsKey( matchData.team_id ) == false ) continue;

				TeamData team = dictTeam[ matchData.team_id ];

				if ( team == null )continue;

				team.moneyMatchInfo = new MoneyMatchTeamInfo(matchData);
			}

			// Statuses are refreshed once for all teams, after every match has been attached.
			SetAllTeamStatusToUnit( dictTeam );
		}
/**************************************************************************/
		
		//ユニットのコンディションをトレーニング後に更新する
		public static void UpdateTrainingAfterUnitArray( ResultAfterUnitData[] afterArray, Dictionary<SkillDataKey,SkillData> dictSkill )
		{
			// Stamps each result with the current time and relinks its skills. A null dictSkill
			// leaves the skills unchanged.
			if ( afterArray == null )return;

			int nowTime = CMNUtil.nowTime;

			foreach ( ResultAfterUnitData afterData in afterArray )
			{
				if( afterData == null )continue;

				afterData.condition_update_time = nowTime;

				SetSkillToUnit( afterData, dictSkill );
			}
		}


		//チームデータをトレーニング結果に合わせて更新する
		public static void UpdateTeamTrainingData( Dictionary<int,TeamData> dictTeam, TeamTrainingUpdateData[] updateArray )
		{
			if ( dictTeam== null )return;
			if ( updateArray == null )return;

			int nowTime = CMNUtil.nowTime;

			foreach ( TeamTrainingUpdateData updateData in updateArray )
			{
				if ( updateData == null )continue;

				if ( dictTeam.ContainsKey( updateData.team_id ) == false )continue;

				TeamData teamData = dictTeam[ updateData.team_id ];
				if ( teamData == null )continue;

				//トレーニング内容が異なってたら更新しない
				//これはサーバー側の時間のズレがクライアント側と合わないかもしれないから
				if ( teamData.training_id != updateData.training_id )continue;

				// get_time is set to the client's current time, paired with the server's remaining
				// seconds, so completion can be timed from this moment.
				teamData.get_time = nowTime;
				teamData.training_complete_sec = updateData.training_complete_sec;
			}
		}

		/*************************************************************************/
		//ユニットにチームNOを設定していく処理
		public static void SetUnitTeam( Dictionary<int,UnitData> dictUnit, Dictionary<int,TeamData> dictTeam, TeamData editTeam = null )
		{
			// Every unit is first reset to no team, so units in locked teams, or in no team, end
			// with team_id 0.
			foreach ( UnitData unitData in dictUnit.Values )
			{
				if ( unitData == null )continue;
				unitData.team_id = 0;
			}

			foreach ( TeamData teamData in dictTeam.Values )
			{
				if ( teamData == null )continue;
				if ( teamData.locked == true )continue;
				if ( editTeam != null && teamData.team_id == editTeam.team_id )continue;//編集中のチームは後でまとめて処理する

				if ( teamData.unitArray == null )continue;

				for ( int i = 0; i < teamData.unitArray.Length; i++ )
				{
					if ( teamData.unitArray[ i ] != null )
					{
						teamData.unitArray[ i ].team_id = teamData.team_id;
						// Slot 0 leads, as in ConvertTeamDictionary; flags of the edited team's
						// units are left untouched.
						teamData.unitArray[ i ].is_team_leader = i == 0;
					}
				}
			}
			
			// The edited team is stamped last, even if it is locked, so its units win over any
			// other team that also lists them. Their leader flags are not changed here.
			if ( editTeam != null )
			{
				for ( int i = 0; i < editTeam.unitArray.Length; i++ )
				{
					if ( editTeam.unitArray[ i ] != null )
					{
						editTeam.unitArray[ i ].team_id = editTeam.team_id;
					}
				}
			}
		}
		/*************************************************************************/
		public static bool IsReinforceEnableUnit( UnitData src, Dictionary<int,UnitData> dictUnit  )
		{
			if ( src == null || dictUnit == null ) return false;

			// Configured with src, 100 and two nulls before checking.
			UnitReinforceInformation info = new UnitReinforceInformation();

			info.SetData( src, null, 100, null );

			foreach ( UnitData unitData in dictUnit.Values )
			{
				if ( info.CheckAddUnit( unitData ) )
				{
					return true;
				}
			}

			return false;
		}

		/*************************************************************************/
		public static void UpdateUnitConditionData( Dictionary<int,UnitData> dictUnit, UnitConditionUpdateData[] updateArray )
		{
			if ( dictUnit== null )return;
			if ( updateArray == null )return;
			
			// All updates in this call share one timestamp, which is where later condition changes
			// are counted from.
			int nowTime = CMNUtil.nowTime;
			
			foreach ( UnitConditionUpdateData updateData in updateArray )
			{
				if ( updateData == null )continue;
				if ( dictUnit.ContainsKey( updateData.unit_id ) == false )continue;
				UnitData unitData = dictUnit[ updateData.unit_id ];
				
				if ( unitData == null )continue;
				
				//IDが異なっていたら更新しない
				if ( unitData.unit_id != updateData.unit_id )continue;
				
				unitData.condition = updateData.condition;
				unitData.condition_next_sec = updateData.condition_next_sec;
				unitData.condition_update_time = nowTime;
			}
		}
		
		/*************************************************************************/
		public static UnitData SetClubAvatarFlag( Dictionary<int, UnitData> dictUnit, int avatarUnitId )
		{
			if ( dictUnit == null )return null;

			foreach(UnitData unitData in dictUnit.Values )
			{
				if ( unitData == null ) continue;

				unitData.is_club_avatar = false;
			}

			if ( dictUnit.ContainsKey( avatarUnitId ) == true )
			{
				UnitData unitData = dictUnit[ avatarUnitId ];

				if ( unitData != null )
				{
					unitData.is_club_avatar = true;
				}

				return unitData;
			}

			return null;
		}

		/// <summary>
		/// Returns the first flagged unit in dictionary order, or null if none is flagged.
		/// </summary>
		public static UnitData GetClubAvatar( Dictionary<int,UnitData> dictUnit )
		{
			if ( dictUnit == null )return null;

			foreach ( UnitData unitData in dictUnit.Values )
			{
				if( unitData != null && unitData.is_club_avatar )
				{
					return unitData;
				}
			}
			
			return null;
		}

		/*************************************************************************/
		public static bool IsNonTeamUnitExists( Dictionary<int, UnitData> dictUnit )
		{
			if ( dictUnit == null ) return false;

			foreach ( UnitData unitData in dictUnit.Values )
			{
				if ( unitData != null && unitData.team_id <= 0 )
				{
					return true;
				}
			}
			return false;
		}

		/*************************************************************************/
		public static int[] GetUnitGrowthIds( Dictionary<int,UnitData> dictUnit )
		{
			if ( dictUnit == null )return null;

			HashSet<int> idHash = new HashSet<int>();

			foreach ( UnitData unitData in dictUnit.Values )
			{
				if ( unitData == null )continue;

				if ( idHash.Contains( unitData.growth_id ) == false )
				{
					idHash.Add( unitData.growth_id );
				}
			}

			int index = 0;

			int[] idArray = new int[idHash.Count];

			foreach ( int growthId in idHash )
			{
				idArray[ index ] = growthId;
				index++;
			}

			return idArray;
		}
		/*************************************************************************/
	}
}
