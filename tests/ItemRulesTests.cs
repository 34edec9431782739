/*
 * Tests the data rules behind unit reinforce and mix previews, skill item equipping, timers and
 * the display accessors of data classes. Small builders make skill slots (level max 3), a
 * three-row growth table with levels starting at 0, 100 and 300 exp, and a source unit whose level
 * is capped at 2 with small fusion caps. Each case sets fields directly and checks the numbers or
 * strings the classes derive.
 */
using System;
using System.Collections.Generic;
using Cosmicball;
using DWLib;
using UnityEngine;
using Xunit;
using Cost = Cosmicball.UnitLimitBreakMaterialInfo.ItemCost;

public class ItemRulesTests
{
	static SkillSlotData Slot( int type, int id, int lv = 1 ) => new SkillSlotData { slot_type = type, skill_id = id, skill_level = lv, skill = new SkillData { skill_id = id, level = lv, level_max = 3 } };
	static UnitGrowthTableData Row( int lv, int from, int next ) => new UnitGrowthTableData { level = lv, exp_from = from, exp_next = next };
	static UnitGrowthData Growth() => new UnitGrowthData { data = new[] { Row( 1, 0, 100 ), Row( 2, 100, 300 ), Row( 3, 300, 600 ) } };
	static UnitData Src() => new UnitData { unit_id = 1, item_id = 50, job = 1, level = 1, level_max = 3, level_limitbreak_max = 2, hp_min = 100, hp_max = 300, str_min = 10, str_max = 30,
		hp_fusion_max = 20, str_fusion_max = 5, vit_fusion_max = 5, slotArray = new[] { Slot( 2, 9 ) } };

	[Fact]
	public void ReinforcePreviewAddsMaterialsThenClamps()
	{
		// The material gives 80 exp at 150%, which is 120, and the copy shares item id 50 and adds
		// 50, for 170. Costs add up to 100 + 200 = 300.
		UnitData mat = new UnitData { is_material = true, job = 1, hp_fusion_add = 15, str_fusion_add = 10, exp_fusion_add = 80, reinforce_cost = 100 };
		UnitData copy = new UnitData { item_id = 50, job = 2, add_hp = 10, exp_fusion_add = 50, reinforce_cost = 200, slotArray = new[] { Slot( 2, 9, 3 ) } };
		UnitReinforceInformation info = new UnitReinforceInformation();
		info.SetData( Src(), Growth(), 150, new List<UnitData> { mat, copy } );
		// exp 80 * 150% + 50 = 170 reaches level 2, the cap, and is kept at its start; stats are level 2's plus the clamped adds
		Assert.Equal( new[] { 100, 2, 100, 0, 300, 220, 25 }, new[] { info.exp, info.level, info.exp_from, info.exp_next, info.requireMoney, info.hp, info.str } );
		// The copy carries skill 9 at level 3, equal to its level max, so the unique skill reads
		// MAX.
		Assert.True( info.is_over_hp && info.is_over_str && info.is_over_exp && info.is_over_unique_skill );
		Assert.Equal( "MAX", info.unique_skill_lv_string );
		// VIT still has room under its cap of 5 while HP is full, so only the VIT material is
		// accepted.
		Assert.True( info.CheckAddUnit( new UnitData { is_material = true, vit_fusion_add = 1 } ) );
		Assert.False( info.CheckAddUnit( new UnitData { is_material = true, hp_fusion_add = 1 } ) );
	}

	[Fact]
	public void ReinforceCapsLevelAndRefusesUnitsThatCannotBeMaterial()
	{
		UnitReinforceInformation info = new UnitReinforceInformation();
		// 400 exp would pass level 3's start, but the level stops at 2 and exp is held at level
		// 2's start of 100.
		info.SetData( Src(), Growth(), 100, new List<UnitData> { new UnitData { exp_fusion_add = 400 } } );
		Assert.Equal( new[] { 2, 100 }, new[] { info.level, info.exp } );
		// reused for a unit without a unique skill: a skill material has nothing to raise
		UnitData plain = Src();
		plain.slotArray = new SkillSlotData[ 0 ];
		info.SetData( plain, Growth(), 100, null );
		// A material with a type 2 slot is refused for this unit.
		Assert.False( info.CheckAddUnit( new UnitData { is_material = true, slotArray = new[] { Slot( 2, 9 ) } } ) );
		UnitData src = Src();
		var dictUnit = new Dictionary<int, UnitData> { { 1, src }, { 2, new UnitData { team_id = 1, exp_fusion_add = 5 } }, { 3, new UnitData { protect = true, exp_fusion_add = 5 } } };
		// The source itself, a unit with team_id 1 and a protected unit are the only others, and
		// none can be used, so the check is false until a free unit with exp is added.
		Assert.False( TeamUnitCollectionConverter.IsReinforceEnableUnit( src, dictUnit ) );
		dictUnit[ 4 ] = new UnitData { exp_fusion_add = 5 };
		Assert.True( TeamUnitCollectionConverter.IsReinforceEnableUnit( src, dictUnit ) );
	}

	[Fact]
	public void MixInformationClampsToTheRoomLeft()
	{
		UnitData src = new UnitData { item_id = 50, hp_fusion_max = 20, add_hp = 5, ability_num = 3, slotArray = new[] { Slot( 2, 9 ), Slot( 3, 4 ) } };
		UnitMixInformation mix = new UnitMixInformation( src );
		// HP room is 20 − 5 = 15, the unique skill at level 1 of 3 has 2 levels left, and three
		// ability slots with two in use leave 1.
		Assert.Equal( new[] { 15, 2, 1 }, new[] { mix.LeftHpAdd, mix.LeftUniqueSkillLevelUp, mix.LeftSkillSlot } );
		UnitData d1 = new UnitData { hp_fusion_add = 10, slotArray = new[] { Slot( 3, 5 ), Slot( 2, 9 ) } };
		UnitData d2 = new UnitData { hp_fusion_add = 10, slotArray = new[] { Slot( 2, 9, 2 ) } };
		// Id 99 is not in the dictionary and adds nothing. d1 gives 10 HP, takes the free slot
		// with its new type 3 skill and raises the unique skill once.
		mix.SetDest( new List<int> { 1, 99 }, new Dictionary<int, UnitData> { { 1, d1 } } );
		Assert.Equal( new[] { 10, 1, 1 }, new[] { mix.CurrentHpAdd, mix.CurrentSkillSlotAdd, mix.CurrentSkillLevelUp } );
		Assert.True( mix.IsEnableDestUnit( d2 ) );
		mix.SetDest( new List<UnitData> { d1, d2 } );
		// Together the HP adds of 20 are clamped to 15, and the skill level-ups reach the
		// remaining room of 2.
		Assert.Equal( new[] { 15, 1, 2 }, new[] { mix.CurrentHpAdd, mix.CurrentSkillSlotAdd, mix.CurrentSkillLevelUp } );
		// A unit with a new skill needs a slot, and d1 has already taken the only one.
		Assert.False( mix.IsEnableDestUnit( new UnitData { item_id = 50, slotArray = new[] { Slot( 3, 6 ) } } ) );
	}

	[Fact]
	public void ItemDataRules()
	{
		UnitData unit = new UnitData { unit_id = 1, rarity = 3, race = 1, job = 1, sex = 2, slotArray = new[] { Slot( 3, 7 ) } };
		Assert.True( new SkillItemData { unit_skill_id = 8, cnd_rarity = 3, cnd_species = 1 }.IsEquipUnit( unit ) );
		// The engine is reset before the timers start, so a single 30 s frame is the only elapsed
		// time.
		EngineHost.Reset();
		SerialCodeGroupData code = new SerialCodeGroupData { input_count_limit = 3, input_count = 1, time_limit_sec = 100 };
		code.Init();
		AreaData area = new AreaData { area_id = 105, valid_to = DateTime.Now.AddSeconds( 3600 ).ToString( "yyyy-MM-dd HH:mm:ss" ) };
		area.Init();
		EngineHost.RunFrame( 30f );
		// 100 − 30 leaves 70 s; a limit of 3 with 1 input leaves 2 inputs.
		Assert.Equal( new[] { 70, 2 }, new[] { code.TimeLimit, code.enableCount } );
		Assert.InRange( area.TimeLimit, 3590, 3600 );	// the elapsed time counts once
		Assert.True( code.IsEnableCountView && !code.IsReceived );
		Assert.Equal( "- A\n- B\n", RegulationData.GetText( new[] { new RegulationData { text = "A" }, new RegulationData { text = "B" } } ) );
		Assert.Equal( 800, new MoneyMatchResult { open_money = 1000, left_pool_money = 400, win_num = 2, lose_num = 1 }.GetLeftPoolMoney( 1 ) );
		// (150 − 100) / (200 − 100) = 0.5 of the way to the next value.
		Assert.Equal( 0.5f, new UserVipData { from_value = 100, value = 150, next_value = 200 }.GetValue() );
		// With 100 passed, area 105 numbers as 5. The resource name pads the id to four digits.
		Assert.Equal( "エリア5 planet0105 ステージ3-12", area.Number( 100 ) + " " + area.Resource + " " + new StageData { area_id = 3, stage_id = 12 }.Number );
		Assert.Equal( "2024/05/06 07:08", new BattleLogData { battle_start_time = "2024-05-06 07:08:09" }.Date );
		// A training that just started with 50 s to go is running and not completed; with no team
		// data the training counts as completed, as the next test shows.
		TrainingData training = new TrainingData { team_id = 1, team = new TeamData { training_id = 1, training_complete_sec = 50, get_time = CMNUtil.nowTime } };
		Assert.True( training.IsTraining && !training.IsCompleted );
		Assert.True( new UnitLimitBreakMaterialInfo { items = new[] { new Cost { num = 2, itemData = new LimitBreakItem { num = 2 } } } }.IsEnoughBreakMaterial );

		// skill, slot, key and character accessors
		Assert.Equal( "None 2 4 MAX", new SkillData { skill_type = 5 }.SkillType + " " + new SkillData { cost = 250 }.Cost + " " + new SkillData { level = 4, level_max = 5 }.LevelString + " " + new SkillData { level = 5, level_max = 5 }.LevelString );
		Assert.Equal( "Female Unknown Human", unit.SexName + " " + new UnitData().SexName + " " + unit.RaceName );
	}

	[Fact]
	public void EquipConditionsDependOnItemKind()
	{
		UnitData unit = new UnitData { unit_id = 1, rarity = 3, job = 1, sex = 1, slotArray = new[] { Slot( 3, 7 ) } };
		Assert.False( new SkillItemData().IsEquipUnit( UnitData.CreateHelperData() ) );
		// rarity: a lower bound for skills, an upper bound for level-up materials; a learned skill only again where allowed
		SkillItemData[] items = { new SkillItemData { cnd_rarity = 4 }, new SkillItemData { cnd_rarity = 4, levelup_material = true }, new SkillItemData { cnd_rarity = 2, levelup_material = true },
			new SkillItemData { cnd_sex = 2 }, new SkillItemData { cnd_unit_type = 2 }, new SkillItemData { unit_skill_id = 7 },
			new SkillItemData { unit_skill_id = 7, enable_same_ability = true }, new SkillItemData { unit_skill_id = 7, levelup_material = true } };
		// Rarity 4 is above the unit's 3, so the plain skill fails and the level-up material
		// passes, while a bound of 2 fails. Sex 2 does not match the unit's 1, and unit type 2
		// fails for it as well. Skill 7 is already learned: a plain item fails, while
		// enable_same_ability or a level-up material passes.
		Assert.Equal( new[] { false, true, false, false, false, false, true, true }, Array.ConvertAll( items, i => i.IsEquipUnit( unit ) ) );
	}

	[Fact]
	public void SerialCodeCountsAndEdgeRules()
	{
		SerialCodeGroupData open = new SerialCodeGroupData { input_count = 5 }, used = new SerialCodeGroupData { input_count_limit = 2, input_count = 2 };
		// Without a limit, input is still allowed and one use is available, but no count is shown.
		Assert.True( open.IsEnableInputCount && !open.IsReceived && !open.IsEnableCountView && open.enableCount == 1 );
		// Inputs equal to the limit mark the code as received and leave no uses.
		Assert.True( used.IsReceived && !used.IsEnableInputCount && used.enableCount == 0 );
		Assert.Equal( "No regulation", RegulationData.GetText( null ) );
		Assert.Equal( 400, new MoneyMatchResult { open_money = 1000, left_pool_money = 400 }.GetLeftPoolMoney( 1 ) );
		Assert.True( new TrainingData { team_id = 1 }.IsCompleted );
		// A cost with no itemData is not met.
		Assert.False( new UnitLimitBreakMaterialInfo { items = new[] { new Cost { num = 1 } } }.IsEnoughBreakMaterial );
	}

	[Fact]
	public void BannerMessageByTypeStatusAndTimeLeft()
	{
		// Builds a banner stamped with the current time and returns its message for the given
		// type, status and seconds left.
		string Msg( int type, int status, int left, string message = null ) => new ColosseumBannerData { type = type, eventStatus = status, eventLeftTimer = left, message = message, get_time = CMNUtil.nowTime }.GetMessage();
		// 7300 s is 2 h 1 min 40 s, shown as 02:01. 90000 s and 180000 s exceed a day and show
		// whole days, 1 and 2. 330 s shows 00:05.
		Assert.Equal( "Event starts in 02:01", Msg( 0, 100, 7300 ) );
		Assert.Equal( "Event ends in 00:01", Msg( 0, 200, 30 ) );	// under a minute reads as one
		Assert.Equal( "Event ends in 00:00", Msg( 0, 200, -5 ) );
		Assert.Equal( "Event ends in 1 days", Msg( 0, 200, 90000 ) );
		Assert.Null( Msg( 0, 201, 100 ) ?? Msg( 0, 999, 100 ) ?? Msg( 2, 200, 100 ) );	// no interval text for events
		// With no message, status 300 reads "Event over". A set message is returned in its place.
		Assert.Equal( "Event over own", Msg( 0, 300, 0 ) + " " + Msg( 0, 300, 0, "own" ) );
		Assert.Equal( "Next season in 2 days", Msg( 1, 201, 180000 ) );
		Assert.Equal( "Season ends in 00:05", Msg( 1, 200, 330 ) );
	}
}
