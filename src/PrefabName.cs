/// <summary>
/// Holds only public string constants, with no state, no methods and no order of calls to keep;
/// other code reads the values directly. Each identifier is its value with the brackets removed, so
/// "[Widget]UnitMenuEnemy" becomes WidgetUnitMenuEnemy, while unbracketed values such as "Battle"
/// keep the same spelling. These are const fields, so the compiler copies each value into every
/// place that uses it, and another assembly sees an edited value only after it is rebuilt. Many
/// values, such as "Battle", "Home" and "Shop", equal SceneName constants, but they are separate
/// fields that change independently.
/// </summary>
public static class PrefabName
{
    /// <summary>
    /// Same text as SceneName.Battle, but held in a separate field, so editing one leaves the other
    /// unchanged and any code that compares the two would no longer find them equal.
    /// </summary>
    public const string Battle = "Battle";

    public const string BattleBallShadow = "BattleBallShadow";

    public const string BattleDefMoveLine = "BattleDefMoveLine";

    public const string BattleLine = "BattleLine";

    public const string BattlePanelCollider = "BattlePanelCollider";

    public const string BattleStart = "BattleStart";

    /// <summary>
    /// The brackets and the word inside them are part of the string, so a lookup must pass
    /// "[Widget]UnitMenuEnemy" exactly; the identifier text WidgetUnitMenuEnemy is not the value.
    /// </summary>
    public const string WidgetUnitMenuEnemy = "[Widget]UnitMenuEnemy";

    /// <summary>
    /// Differs from WidgetUnitMenuEnemy only after the prefix; every Widget entry in this class
    /// spells the "[Widget]" marker the same way.
    /// </summary>
    public const string WidgetUnitMenuOwn = "[Widget]UnitMenuOwn";

    public const string BattleDamagePopup = "BattleDamagePopup";

    public const string BattleHelpTextGadget = "BattleHelpTextGadget";

    public const string BattleMainGadget = "BattleMainGadget";

    public const string BattleMenuController = "BattleMenuController";

    public const string BattleMenuDialog = "BattleMenuDialog";

    public const string BattlePowerGadget = "BattlePowerGadget";

    /// <summary>
    /// The trailing digit is part of the value, so "BattlePowerGadget2" and "BattlePowerGadget" are
    /// two distinct strings and a lookup for one never matches the other.
    /// </summary>
    public const string BattlePowerGadget2 = "BattlePowerGadget2";

    public const string BattleSpecialSkillDialog = "BattleSpecialSkillDialog";

    public const string BattleTotalDamageGadget = "BattleTotalDamageGadget";

    public const string BattleUnitDialog = "BattleUnitDialog";

    public const string BattleUnitStatusDetailDialog = "BattleUnitStatusDetailDialog";

    public const string BattleUnitStatusDialog = "BattleUnitStatusDialog";

    public const string BattleUnitBase = "BattleUnitBase";

    public const string BattleUnitShadow = "BattleUnitShadow";

    public const string PanelMarker = "PanelMarker";

    public const string BattleResultGadget = "BattleResultGadget";

    /// <summary>
    /// Built by the same rule as the Widget entries: the value "[Button]Mix" yields ButtonMix, and
    /// "[Button]Sale" below yields ButtonSale.
    /// </summary>
    public const string ButtonMix = "[Button]Mix";

    public const string ButtonSale = "[Button]Sale";

    /// <summary>
    /// Start of the "[ClubHouse]" entries; the plain ClubHouse field further down holds "ClubHouse"
    /// without brackets, so it never compares equal to any value in this group.
    /// </summary>
    public const string ClubHouseBook = "[ClubHouse]Book";

    public const string ClubHouseBreakLimitMix = "[ClubHouse]BreakLimitMix";

    public const string ClubHouseClubEdit = "[ClubHouse]ClubEdit";

    public const string ClubHouseColorEdit = "[ClubHouse]ColorEdit";

    public const string ClubHouseEmblemEdit = "[ClubHouse]EmblemEdit";

    public const string ClubHouseEvolveRoulette = "[ClubHouse]EvolveRoulette";

    public const string ClubHouseInheritSkill = "[ClubHouse]InheritSkill";

    public const string ClubHouseItemCatalog = "[ClubHouse]ItemCatalog";

    public const string ClubHouseUnitCatalog = "[ClubHouse]UnitCatalog";

    public const string ClubHouseUnitEvolve = "[ClubHouse]UnitEvolve";

    public const string ClubHouseUnitMix = "[ClubHouse]UnitMix";

    public const string ClubHouseUnitMixMaterialListItem = "[ClubHouse]UnitMixMaterialListItem";

    public const string ClubHouseUnitReinforce = "[ClubHouse]UnitReinforce";

    public const string CulbHouseEvolveResult = "[CulbHouse]EvolveResult";

    /// <summary>
    /// Start of a run of "[Dialog]" values; as with the other prefixes, the brackets stay in the
    /// string and only the identifier drops them.
    /// </summary>
    public const string DialogBonusReset = "[Dialog]BonusReset";

    public const string DialogClubNameChange = "[Dialog]ClubNameChange";

    public const string DialogEmblemConfirm = "[Dialog]EmblemConfirm";

    public const string DialogInheritSkillConfirm = "[Dialog]InheritSkillConfirm";

    public const string DialogUnitEvolveConfirm = "[Dialog]UnitEvolveConfirm";

    public const string DialogUnitEvolveSelect = "[Dialog]UnitEvolveSelect";

    public const string DialogUnitReinforceConfirm = "[Dialog]UnitReinforceConfirm";

    public const string DialogUnitSell = "[Dialog]UnitSell";

    /// <summary>
    /// Same text as SceneName.ClubHouse, kept in a separate field that is edited independently.
    /// </summary>
    public const string ClubHouse = "ClubHouse";

    public const string ClubHouseEmblem = "ClubHouseEmblem";

    public const string ClubHouseListUnit = "ClubHouseListUnit";

    public const string ClubHouseTop = "ClubHouseTop";

    public const string ClubParameter = "ClubParameter";

    public const string Colosseum = "Colosseum";

    public const string ColosseumFreeMatch = "ColosseumFreeMatch";

    public const string ColosseumListItem = "ColosseumListItem";

    public const string ColosseumTop = "ColosseumTop";

    /// <summary>
    /// Like BattlePowerGadget2, the trailing digit makes this a different string from
    /// "ColosseumTop".
    /// </summary>
    public const string ColosseumTop2 = "ColosseumTop2";

    public const string League = "League";

    public const string LeagueEnemyDetail = "LeagueEnemyDetail";

    public const string LeagueEnemySelect = "LeagueEnemySelect";

    public const string MoneyMatch = "MoneyMatch";

    public const string RatingMatch = "RatingMatch";

    public const string SoulEvent = "SoulEvent";

    public const string SoulEventDifficultyDetail = "SoulEventDifficultyDetail";

    public const string SoulEventDifficultySelect = "SoulEventDifficultySelect";

    public const string TicketList = "TicketList";

    /// <summary>
    /// Value "[Button]VariousMenu"; the VariousMenu field further down holds the plain
    /// "VariousMenu", and the Button in this identifier keeps the two field names from clashing.
    /// </summary>
    public const string ButtonVariousMenu = "[Button]VariousMenu";

    public const string ClubHouseSkillDataList = "[ClubHouse]SkillDataList";

    public const string ClubHouseUnitEditConfirm = "[ClubHouse]UnitEditConfirm";

    public const string DialogAPRecovery = "[Dialog]APRecovery";

    public const string DialogCaptainChange = "[Dialog]CaptainChange";

    public const string DialogFriendUnitChangeConfirm = "[Dialog]FriendUnitChangeConfirm";

    public const string DialogRuleCheck = "[Dialog]RuleCheck";

    public const string DialogSkillReinforceResult = "[Dialog]SkillReinforceResult";

    public const string DialogStageMissionDetail = "[Dialog]StageMissionDetail";

    public const string DialogUserDateCrystalContents = "[Dialog]UserDateCrystalContents";

    public const string DialogUserDateNameChange = "[Dialog]UserDateNameChange";

    public const string GadgetEmblemIcon = "[Gadget]EmblemIcon";

    public const string GadgetRankIcon = "[Gadget]RankIcon";

    public const string GadgetUnitIcon = "[Gadget]UnitIcon";

    public const string ListItemGoods = "[ListItem]Goods";

    /// <summary>
    /// The "[Various]" prefix appears only in this value; the identifier still follows the
    /// drop-the-brackets rule.
    /// </summary>
    public const string VariousUserDateMenu = "[Various]UserDateMenu";

    public const string WidgetAppMenu = "[Widget]AppMenu";

    public const string WidgetCaption = "[Widget]Caption";

    public const string WidgetHomeMenuLarge = "[Widget]HomeMenuLarge";

    public const string WidgetMarquee = "[Widget]Marquee";

    public const string WidgetNotice = "[Widget]Notice";

    public const string WidgetTeamMenu = "[Widget]TeamMenu";

    public const string WidgetUserInfo = "[Widget]UserInfo";

    public const string BattleLog = "BattleLog";

    public const string BattleLogDetail = "BattleLogDetail";

    /// <summary>
    /// Unlike ButtonMix, these Button identifiers have no bracketed prefix in their values; the
    /// word Button is part of the string itself, so the identifier alone does not show which form a
    /// value takes.
    /// </summary>
    public const string ButtonFacebook = "ButtonFacebook";

    public const string ButtonLine = "ButtonLine";

    public const string ButtonSNS = "ButtonSNS";

    public const string ButtonTwitter = "ButtonTwitter";

    public const string CharaIcon = "CharaIcon";

    public const string ClubInfoDialog = "ClubInfoDialog";

    /// <summary>
    /// The Cmn entries are plain strings; DialogAppSystem further down holds "[Dialog]AppSystem", a
    /// different value even though both end in AppSystem.
    /// </summary>
    public const string CmnAppSystem = "CmnAppSystem";

    public const string CmnArrowDown = "CmnArrowDown";

    public const string CmnArrowLeft = "CmnArrowLeft";

    public const string CmnArrowRight = "CmnArrowRight";

    public const string CmnArrowUp = "CmnArrowUp";

    public const string CmnBadge = "CmnBadge";

    public const string CmnBoostDialog = "CmnBoostDialog";

    public const string CmnButtonChange = "CmnButtonChange";

    public const string CmnButtonDecide = "CmnButtonDecide";

    public const string CmnButtonDetail = "CmnButtonDetail";

    public const string CmnButtonEdit = "CmnButtonEdit";

    public const string CmnButtonFilter = "CmnButtonFilter";

    public const string CmnButtonHome = "CmnButtonHome";

    public const string CmnButtonInfo = "CmnButtonInfo";

    public const string CmnButtonMovieOption = "CmnButtonMovieOption";

    public const string CmnButtonNo = "CmnButtonNo";

    public const string CmnButtonReturn = "CmnButtonReturn";

    public const string CmnButtonSort = "CmnButtonSort";

    public const string CmnButtonTab = "CmnButtonTab";

    public const string CmnButtonYes = "CmnButtonYes";

    public const string CmnEditUnit = "CmnEditUnit";

    public const string CmnEmoji = "CmnEmoji";

    public const string CmnEnemyInfo = "CmnEnemyInfo";

    public const string CmnFade = "CmnFade";

    public const string CmnFloatWindow = "CmnFloatWindow";

    public const string CmnGetObject = "CmnGetObject";

    public const string CmnListItemReward = "CmnListItemReward";

    public const string CmnLoading = "CmnLoading";

    public const string CmnLobiOptionMenu = "CmnLobiOptionMenu";

    public const string CmnOptionMenu = "CmnOptionMenu";

    public const string CmnPager = "CmnPager";

    public const string CmnRewardInfo = "CmnRewardInfo";

    public const string CmnSidePanel = "CmnSidePanel";

    public const string CmnSkillDetailDialog = "CmnSkillDetailDialog";

    public const string CmnSkillReinforceDataDetailDialog = "CmnSkillReinforceDataDetailDialog";

    public const string CmnSort = "CmnSort";

    public const string CmnSortListUnit = "CmnSortListUnit";

    public const string CmnSpecialEvolveListItem = "CmnSpecialEvolveListItem";

    public const string CmnTeamEdit = "CmnTeamEdit";

    public const string CmnTeamEditListItem = "CmnTeamEditListItem";

    public const string CmnTips = "CmnTips";

    public const string CmnTransferCodeInputWindow = "CmnTransferCodeInputWindow";

    public const string CmnTransferCodePublishWindow = "CmnTransferCodePublishWindow";

    public const string CmnUnitDetail = "CmnUnitDetail";

    public const string CmnUnitProfile = "CmnUnitProfile";

    public const string CmnVipListItemRank = "CmnVipListItemRank";

    /// <summary>
    /// Spelled "VIP" in capitals here but "Vip" in CmnVipListItemRank; default string equality in
    /// C# is case-sensitive, so each value must be matched exactly as written.
    /// </summary>
    public const string CmnVIPMerit = "CmnVIPMerit";

    public const string FriendMatch = "FriendMatch";

    public const string HelperList = "HelperList";

    public const string ListBg = "ListBg";

    public const string CmnFormationEdit = "CmnFormationEdit";

    public const string CmnMatching = "CmnMatching";

    public const string NewUnitProduction = "NewUnitProduction";

    public const string DialogResultRewardSpecial = "[Dialog]ResultRewardSpecial";

    public const string DialogResultScoreDetail = "[Dialog]ResultScoreDetail";

    public const string RankDown = "RankDown";

    /// <summary>
    /// Capitalized "UP" while RankDown uses "Down"; under case-sensitive comparison "RankUp" would
    /// not match this value.
    /// </summary>
    public const string RankUP = "RankUP";

    public const string ResultArbeit = "ResultArbeit";

    public const string ResultDropItem = "ResultDropItem";

    public const string ResultEventPoint = "ResultEventPoint";

    public const string ResultExp = "ResultExp";

    public const string ResultFriend = "ResultFriend";

    public const string ResultMoneyMatch = "ResultMoneyMatch";

    public const string ResultNewHiScore = "ResultNewHiScore";

    public const string ResultPoint = "ResultPoint";

    public const string ResultRank = "ResultRank";

    public const string ResultReinforce = "ResultReinforce";

    public const string ResultReward = "ResultReward";

    public const string ResultScore = "ResultScore";

    public const string ResultSoul = "ResultSoul";

    public const string ResultStageMission = "ResultStageMission";

    public const string ResultTraining = "ResultTraining";

    public const string ResultUnitExp = "ResultUnitExp";

    public const string SkillDataConfirmationDialog = "SkillDataConfirmationDialog";

    public const string SkillExchangeConfirmationDialog = "SkillExchangeConfirmationDialog";

    public const string SkillListItem = "SkillListItem";

    public const string SpecialAttackListItem = "SpecialAttackListItem";

    public const string StoryManager = "StoryManager";

    public const string StoryMesWindow = "StoryMesWindow";

    public const string DialogClubNameInput = "[Dialog]ClubNameInput";

    public const string TutorialArrow = "TutorialArrow";

    public const string TutorialArrowExplain = "TutorialArrowExplain";

    public const string TutorialChar = "TutorialChar";

    public const string VariousMenu = "VariousMenu";

    public const string WebViewDialog = "WebViewDialog";

    public const string DialogAppSystem = "[Dialog]AppSystem";

    public const string DialogLarge = "[Dialog]Large";

    public const string DialogMiddle = "[Dialog]Middle";

    public const string DialogPurchase = "[Dialog]Purchase";

    public const string DialogSmall = "[Dialog]Small";

    public const string DialogSNS = "[Dialog]SNS";

    public const string BackGround = "BackGround";

    public const string Friend = "Friend";

    public const string FriendTop = "FriendTop";

    public const string ButtonBuyGacha = "[Button]BuyGacha";

    public const string ButtonGachaList = "[Button]GachaList";

    public const string ButtonGoodsContents = "[Button]GoodsContents";

    public const string DialogBuyConfirmation = "[Dialog]BuyConfirmation";

    public const string DialogGoodsContents = "[Dialog]GoodsContents";

    public const string DialogLackSpace = "[Dialog]LackSpace";

    public const string GachaBanner = "[Gacha]Banner";

    public const string GachaGoodsContents = "[Gacha]GoodsContents";

    public const string GachaResult = "[Gacha]Result";

    public const string GachaTop = "[Gacha]Top";

    public const string GachaUnit = "[Gacha]Unit";

    public const string GachaUnitCatalog = "[Gacha]UnitCatalog";

    public const string GachaUnitDetail = "[Gacha]UnitDetail";

    /// <summary>
    /// Plain "Gacha" equals SceneName.Gacha, while the "[Gacha]" entries above hold bracketed
    /// values that never equal it; GachaMovie below likewise equals SceneName.GachaMovie.
    /// </summary>
    public const string Gacha = "Gacha";

    public const string GachaMovie = "GachaMovie";

    public const string ButtonMissionStatusNowPlaying = "[Button]MissionStatusNowPlaying";

    public const string ButtonMissionStatusReceipt = "[Button]MissionStatusReceipt";

    public const string DialogMissionAchievementCondition = "[Dialog]MissionAchievementCondition";

    public const string DialogMissionStatistics = "[Dialog]MissionStatistics";

    public const string DialogStampReward = "[Dialog]StampReward";

    public const string DialogStampUnitDetail = "[Dialog]StampUnitDetail";

    public const string WidgetHomeMenu = "[Widget]HomeMenu";

    public const string BannerListItem = "BannerListItem";

    public const string Home = "Home";

    public const string HomeEventList = "HomeEventList";

    public const string HomeGadget = "HomeGadget";

    public const string HomeListItemPresentBox = "HomeListItemPresentBox";

    public const string HomeMenuSirealCode = "HomeMenuSirealCode";

    public const string HomeMenuSirealCodeInput = "HomeMenuSirealCodeInput";

    public const string HomeMissionList = "HomeMissionList";

    /// <summary>
    /// Lowercase "list" here, while HomeMissionList above uses "List"; the values are compared as
    /// written, so the two spellings are not interchangeable.
    /// </summary>
    public const string HomeMissionlistItem = "HomeMissionlistItem";

    public const string HomeMissionRewardListItem = "HomeMissionRewardListItem";

    public const string HomeStamp = "HomeStamp";

    public const string HomeStampIcon = "HomeStampIcon";

    public const string HomeTop = "HomeTop";

    /// <summary>
    /// Another digit-suffixed value, distinct from "HomeTop" and from "HomeTopMain".
    /// </summary>
    public const string HomeTop2 = "HomeTop2";

    public const string HomeTopMain = "HomeTopMain";

    public const string MailBox = "MailBox";

    public const string Result = "Result";

    public const string DialogShopAgeConfirm = "[Dialog]ShopAgeConfirm";

    /// <summary>
    /// The "[Shop]" prefix appears only here; the plain Shop field below equals SceneName.Shop.
    /// </summary>
    public const string ShopGoodsList = "[Shop]GoodsList";

    public const string Shop = "Shop";

    public const string ShopButtonL = "ShopButtonL";

    public const string ShopButtonNormal = "ShopButtonNormal";

    public const string ShopGiftBox = "ShopGiftBox";

    public const string ShopTop = "ShopTop";

    public const string ButtonAreaSwitch = "ButtonAreaSwitch";

    public const string Line = "Line";

    public const string SingleMode = "SingleMode";

    /// <summary>
    /// The underscore and lowercase suffix belong to the value, so this is a separate string from
    /// SingleMode, which equals SceneName.SingleMode.
    /// </summary>
    public const string SingleMode_old = "SingleMode_old";

    public const string SingleModeAreaStatus = "SingleModeAreaStatus";

    public const string SingleModeAreaTop = "SingleModeAreaTop";

    public const string SingleModeListItemArea = "SingleModeListItemArea";

    public const string SingleModeListItemReward = "SingleModeListItemReward";

    public const string SingleModeListItemStage = "SingleModeListItemStage";

    public const string SingleModeStageTop = "SingleModeStageTop";

    public const string SingleModeStory = "SingleModeStory";

    /// <summary>
    /// Same text as SceneName.Startup, held in a separate field.
    /// </summary>
    public const string Startup = "Startup";

    /// <summary>
    /// Button appears twice in the identifier because the text after the "[Button]" prefix also
    /// begins with Button.
    /// </summary>
    public const string ButtonButtonTrainingResult = "[Button]ButtonTrainingResult";

    /// <summary>
    /// Value "[Training]Top"; the plain Training field two entries below holds "Training", which
    /// equals SceneName.Training.
    /// </summary>
    public const string TrainingTop = "[Training]Top";

    public const string Training = "Training";

    /// <summary>
    /// Value "[Button]BtnBack", while the next field holds the plain "BtnBack"; the prefix is the
    /// only difference, and the leading Button in this identifier keeps the two field names apart.
    /// </summary>
    public const string ButtonBtnBack = "[Button]BtnBack";

    public const string BtnBack = "BtnBack";

    public const string BtnHome = "BtnHome";

    /// <summary>
    /// The underscore and size letter are kept in both the identifier and the value, so
    /// "MenuButton_L" and "MenuButton_M" are distinct strings.
    /// </summary>
    public const string MenuButton_L = "MenuButton_L";

    public const string MenuButton_M = "MenuButton_M";

    public const string TitleBar = "TitleBar";

    public const string HomeBtnEffect = "HomeBtnEffect";

    public const string UITitleBar = "UITitleBar";

    /// <summary>
    /// The only lowercase identifier; it copies the value character for character instead of taking
    /// the capitalized form used by the other fields.
    /// </summary>
    public const string voice_battle = "voice_battle";

}
