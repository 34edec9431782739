/*
 * Tests the static RuntimeData state. Its setters push new values into CaptionWidget and
 * UserInfoWidget components created beforehand. Its other helpers reset filters, sub-tutorial bits
 * and per-battle arrays, and clear caches. Because the state is static, each test sets what it
 * checks, puts back flags it changes and destroys the widgets it creates.
 */
using System.Collections.Generic;
using Cosmicball;
using UnityEngine;
using Xunit;

public class RuntimeDataTests
{
	[Fact]
	public void SettersReachTheRegisteredWidgets()
	{
		EngineHost.Reset();
		CaptionWidget caption = new GameObject( "Caption" ).AddComponent<CaptionWidget>();
		UserInfoWidget info = new GameObject( "UserInfo" ).AddComponent<UserInfoWidget>();
		// A null user name shows as an empty club name.
		RuntimeData.UserName = null;
		Assert.Equal( "", caption.ClubName );
		RuntimeData.UserName = "Club";
		RuntimeData.GameMoney = 10;
		RuntimeData.RealMoney = 20;
		RuntimeData.ExchangeMoney = 30;
		StaminaData stamina = new StaminaData();
		LevelData level = new LevelData();
		RuntimeData.Stamina = stamina;
		RuntimeData.Level = level;
		Assert.Equal( "Club", caption.ClubName );
		Assert.True( caption.Stamina == stamina && caption.Level == level );
		Assert.Equal( new[] { 10, 20, 30 }, new[] { info.GameMoney, info.RealMoney, info.ExchangeMoney } );
		// With 20 held, CheckRealMoney is false for 20 and true for 21.
		Assert.True( !RuntimeData.CheckRealMoney( 20 ) && RuntimeData.CheckRealMoney( 21 ) );

		// The widgets are destroyed and a frame runs so that they do not carry over into other
		// tests.
		Object.Destroy( info.gameObject );
		Object.Destroy( caption.gameObject );
		EngineHost.RunFrame( 0f );
	}

	[Fact]
	public void FiltersTutorialFlagsBattleResetAndCaches()
	{
		RuntimeData.UnitFilter = 0x100;
		// ClearUnitFilter sets both the unit filter and the limit break filter to 0xFF.
		RuntimeData.ClearUnitFilter();
		Assert.Equal( new[] { 0xFF, 0xFF }, new[] { RuntimeData.UnitFilter, RuntimeData.UnitLimitBreakFilter } );

		RuntimeData.SubTutorialFlag = 0;
		SubTutorialManager.EType three = (SubTutorialManager.EType)3;
		Assert.False( RuntimeData.IsSubTutorialView( three ) );
		RuntimeData.SubTutorialViewEnd( three );
		// SubTutorialViewEnd marks only the given type as viewed; type 2 stays unviewed.
		Assert.True( RuntimeData.IsSubTutorialView( three ) );
		Assert.False( RuntimeData.IsSubTutorialView( (SubTutorialManager.EType)2 ) );
		// All sub-tutorial flags are set again so that other tests find them viewed.
		RuntimeData.SubTutorialFlag = 0xffffff;

		RuntimeData.AddActivityPoint( 2, 5 );
		RuntimeData.AddBattleRecord( 1 );
		RuntimeData.CurrentBattleResult = 1;
		RuntimeData.BattleCurbOpUnitId = null;
		RuntimeData.BattleHighScoreEventInfo[ 13 ] = 7;
		RuntimeData.ResetBattleRuntimeData();
		Assert.Equal( new int[ 14 ], RuntimeData.BattleHighScoreEventInfo );
		Assert.Equal( new int[ 6 ], RuntimeData.ActivityPointList );
		Assert.Equal( new int[ 5 ], RuntimeData.BattleRecord );
		// The reset returns arrays of 14, 6 and 5 zeros, a result of −1, and an empty curb list in
		// place of null.
		Assert.Equal( -1, RuntimeData.CurrentBattleResult );
		Assert.Empty( RuntimeData.BattleCurbOpUnitId );

		// false keeps the unit cache; the others always go
		RuntimeData.dictTeamDataCache = new Dictionary<int, TeamData>();
		RuntimeData.dictUnitDataCache = new Dictionary<int, UnitData>();
		RuntimeData.dictSkillDataCache = new Dictionary<SkillDataKey, SkillData>();
		// Team data is gone and the skill cache is null, while the unit cache survives; the call
		// with no argument clears it too.
		RuntimeData.ClearCacheTeamData( false );
		Assert.False( RuntimeData.IsExistsCacheTeamData );
		Assert.NotNull( RuntimeData.dictUnitDataCache );
		Assert.Null( RuntimeData.dictSkillDataCache );
		RuntimeData.ClearCacheTeamData();
		Assert.Null( RuntimeData.dictUnitDataCache );
	}
}
