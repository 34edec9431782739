/*
 * Declares serializable request and response shapes for the colosseum: initial load, money-match,
 * event and friend-match setup, entering free, rate and money matches, cancelling, polling for an
 * opponent, fixing the battle formation, polling for readiness, and opening a money match. Request
 * constructors copy each argument into one field, with arrays kept by reference. The entry and
 * matching-poll responses return an int battle_id, the same type that the free-match cancel,
 * matching-poll, formation and ready-poll requests carry. The two money-match request types share
 * the same four fields and argument order.
 */
using System;

// ------------------------
// 初期化
// ------------------------

/// <summary>[REQ] コロッセオ初期化リクエスト</summary>
[Serializable]
public class RequestData_ColosseumInit : RequestData_Base
{
    /// <summary>チーム情報キャッシュ利用フラグ</summary>
    public bool useTeamCache;
    /// <summary>トレーニング中のユニット参照フラグ</summary>
    public bool isTrainingTeam;
    /// <summary>参照が必要なキャラID配列</summary>
    public int[] conditionRequestUnitIds;
}

/// <summary>[RES] コロッセオ初期化応答</summary>
[Serializable]
public class ResponseData_ColosseumInit : ResponseData_Base
{
	/// <summary>コロッセオデータ配列</summary>
	public Cosmicball.ColosseumData[] colosseumArray;
    /// <summary>チームデータ配列</summary>
    public Cosmicball.TeamData[] teamArray;
    /// <summary>マネーマッチチームデータ</summary>
    public Cosmicball.MoneyMatchTeamInfo teamMoneyMatch;
    /// <summary>チームのアバターに使うユニットのID</summary>
    public int avatar_unit_id;
    /// <summary>ユニットデータ配列</summary>
    public Cosmicball.UnitData[] unitArray;
    /// <summary>スキルデータ配列</summary>
    public Cosmicball.SkillData[] skillArray;
    /// <summary>スキルパラメータデータ配列</summary>
    public Cosmicball.SkillParamData[] skillParamArray;
	/// <summary> 融合必殺キャラ配合スキル情報 </summary>
	public Cosmicball.UnitSpecialMixCombi[] fusionSpCombiArray;
	/// <summary> 融合必殺キャラ情報 </summary>
	public Cosmicball.UnitData[] fusionSpUnitArray;
    /// <summary>ユニット所持上限</summary>
    public int unitLimit;
    /// <summary>ユニット所持上限拡張済数</summary>
    public int unitExtendLimit;
    /// <summary>ユニット所持上限アップの現在価格</summary>
    public int teamLimitCost;
    /// <summary>ボイスデータ配列</summary>
    public Cosmicball.VoiceData[] voiceArray;
    /// <summary>スキルアイテムデータ配列</summary>
    public Cosmicball.SkillItemData[] skillItems;
    /// <summary>コロッセオバナーデータ配列</summary>
    public Cosmicball.ColosseumBannerData[] bannerInfo;
    /// <summary>選択状態</summary>
    public int defaultSelect;
    /// <summary>キャラクター状態情報</summary>
    public Cosmicball.UnitConditionUpdateData[] unitCondition;
    /// <summary>チームトレーニング情報</summary>
    public Cosmicball.TeamTrainingUpdateData[] teamTraining;
    /// <summary>チームメニューウィジェット用価格情報</summary>
    public Cosmicball.TeamMenuWidgetPayCost teamMenuCost;
}

// ------------------------
// マネーマッチ初期化
// ------------------------

/// <summary>[REQ] コロッセオマネーマッチ初期化リクエスト</summary>
[Serializable]
public class RequestData_ColosseumInitMoneyMatch : RequestData_Base
{
    /// <summary> 送信情報はなし</summary>
    public RequestData_ColosseumInitMoneyMatch() {
    }
}

/// <summary>[RES] コロッセオマネーマッチ初期化応答</summary>
[Serializable]
public class ResponseData_ColosseumInitMoneyMatch : ResponseData_Base
{
	/// <summary>マネーマッチコロッセオデータ配列</summary>
	public Cosmicball.MoneyMatchData[] moneyMatchArray;
}

// ------------------------
// イベントシナリオ初期化
// ------------------------

/// <summary>[REQ] コロッセオイベント初期化リクエスト</summary>
[Serializable]
public class RequestData_ColosseumInitEvent : RequestData_Base
{
    /// <summary> プレイするシナリオのイベントID</summary>
    public int event_id;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumInitEvent() {
    }
}

/// <summary>[RES] コロッセオイベント初期化応答</summary>
[Serializable]
public class ResponseData_ColosseumInitEvent : ResponseData_Base
{
    /// <summary> シナリオ情報</summary>
    public Cosmicball.ShadowEventInitData event_data;
    /// <summary> 更新情報</summary>
    public Cosmicball.UserData userData;
    /// <summary> バーチャルマネー情報</summary>
    public Cosmicball.ShopVMoneyData vmoney_data;
}

// ------------------------
// フレンドマッチ初期化
// ------------------------

/// <summary>[REQ] フレンドマッチ初期化リクエスト</summary>
[Serializable]
public class RequestData_ColosseumInitFriendMatch : RequestData_Base
{
    /// <summary>送信情報はなし</summary>
    public RequestData_ColosseumInitFriendMatch() {
    }
}

/// <summary>[RES] フレンドマッチ初期化応答</summary>
[Serializable]
public class ResponseData_ColosseumInitFriendMatch : ResponseData_Base
{
    /// <summary> フレンド一覧</summary>
    public Cosmicball.FriendData[] friendData;

    /// <summary> フレンド申請一覧</summary>
    public Cosmicball.FriendData[] requestData;

    /// <summary> 現在のフレンド数</summary>
    public int friendNum = 0;

    /// <summary> フレンドの最大数</summary>
    public int friendMaxNum = 0;

    /// <summary> フレンドID</summary>
    public string friendID;

    /// <summary> フレンドの最大数の解除数</summary>
    public int friendLimitMax = 0;

    /// <summary> サポートメンバーのスキル</summary>
    public Cosmicball.SkillData[] friendSkillArray;
}

// ------------------------
// フリーマッチ予約
// ------------------------

/// <summary>[REQ] フリーマッチ参加リクエスト</summary>
[Serializable]
public class RequestData_ColosseumEntryFreeMatch : RequestData_Base
{
    /// <summary>選択したステージID</summary>
    public int select_stage_id;

    /// <summary>選択したチーム番号</summary>
    public int select_team_no;

    /// <summary>フレンドマッチ時のヘルプユーザのID、通常時は0</summary>
    public int help_user_id;

    /// <summary>フレンドマッチ時のヘルプユニットのID、通常時は0</summary>
    public int help_unit_id;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumEntryFreeMatch(int stageId, int teamNo, int helperUser, int helperUnit) {
        // Parameter order is stage, team, helper user, helper unit, and each value is stored
        // unchanged. All four are ints, so arguments passed in the wrong order still compile.
        select_stage_id = stageId;
        select_team_no = teamNo;
        help_user_id = helperUser;
        help_unit_id = helperUnit;
    }
}

/// <summary>[RES] フリーマッチ予約応答</summary>
[Serializable]
public class ResponseData_ColosseumEntryFreeMatch : ResponseData_Base
{
    /// <summary>制限チェック状態</summary>
    public bool regulation_check;

    /// <summary>制限IDリスト</summary>
    public int[] regulation_ids;

    /// <summary>発行した対戦予約ID</summary>
    public int battle_id;

    /// <summary>参加者情報</summary>
    public Cosmicball.EntryData[] entry_users;

    /// <summary>助っ人仮入れユニット情報</summary>
    public Cosmicball.UnitData helper_change_unit;
}

// ------------------------
// レート予約
// ------------------------

/// <summary>[REQ] ACマッチ(レートマッチ)の挑戦予約申請情報</summary>
[Serializable]
public class RequestData_ColosseumEntryRateMatch : RequestData_Base
{
    /// <summary>選択したチーム番号</summary>
    public int select_team_no;

    /// <summary>フレンドマッチ時のヘルプユーザのID、通常時は0</summary>
    public int help_user_id;

    /// <summary>フレンドマッチ時のヘルプユニットのID、通常時は0</summary>
    public int help_unit_id;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumEntryRateMatch(int teamNo, int helperUser, int helperUnit) {
        // Takes no stage argument, unlike the free and money match entries. The constructor sets
        // only the team number and helper ids.
        select_team_no = teamNo;
        help_user_id = helperUser;
        help_unit_id = helperUnit;
    }
}

/// <summary>[RES] レート予約応答</summary>
[Serializable]
public class ResponseData_ColosseumEntryRateMatch : ResponseData_Base
{
    /// <summary>発行した対戦予約ID</summary>
    public int battle_id;

    /// <summary>参加者情報</summary>
    public Cosmicball.EntryData[] entry_users;

    /// <summary>助っ人仮入れユニット情報</summary>
    public Cosmicball.UnitData helper_change_unit;
}

// ------------------------
// マネーマッチ予約
// ------------------------

/// <summary>[REQ] マネーマッチ参加リクエスト</summary>
[Serializable]
public class RequestData_ColosseumEntryMoneyMatch : RequestData_Base
{
    /// <summary>選択したチーム番号</summary>
    public int select_team_no;

    /// <summary>選択したマネーマッチステージのID</summary>
    public int select_stage_id;

    /// <summary>フレンドマッチ時のヘルプユーザのID、通常時は0</summary>
    public int help_user_id;

    /// <summary>フレンドマッチ時のヘルプユニットのID、通常時は0</summary>
    public int help_unit_id;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumEntryMoneyMatch(int stage, int teamNo, int helperUser, int helperUnit) {
        // Fields are declared team first, but the constructor takes the stage first. For example,
        // (3, 1, 0, 0) means stage 3 with team 1 and no helper.
        select_stage_id = stage;
        select_team_no = teamNo;
        help_user_id = helperUser;
        help_unit_id = helperUnit;
    }
}

/// <summary>[RES] マネーマッチ予約応答</summary>
[Serializable]
public class ResponseData_ColosseumEntryMoneyMatch : ResponseData_Base
{
    /// <summary>制限チェック状態</summary>
    public bool regulation_check;

    /// <summary>制限IDリスト</summary>
    public int[] regulation_ids;

    /// <summary>発行した対戦予約ID</summary>
    public int battle_id;

    /// <summary>参加者情報</summary>
    public Cosmicball.EntryData[] entry_users;

    /// <summary>ゲームマネー数</summary>
    public int game_money;

    /// <summary>助っ人仮入れユニット情報</summary>
    public Cosmicball.UnitData helper_change_unit;
}

// ------------------------
// フリーマッチキャンセル
// ------------------------

/// <summary>[REQ] 対戦前のキャンセルリクエスト</summary>
[Serializable]
public class RequestData_ColosseumCancelFreeMatch : RequestData_Base
{
    /// <summary> 対戦ID</summary>
    public int battle_id;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumCancelFreeMatch(int id) {
        // Only this free-match cancel carries a battle_id. The rate-match cancel request declares
        // no fields at all.
        battle_id = id;
    }
}

/// <summary>[RES] フリーマッチキャンセル応答</summary>
[Serializable]
public class ResponseData_ColosseumCancelFreeMatch : ResponseData_Base
{
    /// <summary> キャンセル判定結果</summary>
    public bool is_canceld;
}

// ------------------------
// ACマッチキャンセル
// ------------------------

/// <summary>[REQ] ACマッチキャンセル申請</summary>
[Serializable]
public class RequestData_ColosseumCancelRateMatch : RequestData_Base
{
}

/// <summary>[RES] ACマッチキャンセル応答</summary>
[Serializable]
public class ResponseData_ColosseumCancelRateMatch : ResponseData_Base
{
    /// <summary> キャンセル判定結果</summary>
    public bool is_canceld;
}

// ------------------------
// フリーマッチ/レートマッチの相手待ちポーリング
// ------------------------

/// <summary>[REQ] フリーマッチ/レートマッチの相手待ちポーリングリクエスト</summary>
[Serializable]
public class RequestData_ColosseumWaitMatchingPolling : RequestData_Base
{
    /// <summary> モード判定用フラグ(RoomTypeParam参照)</summary>
    public int room_type;

    /// <summary> 対戦ID</summary>
    public int battle_id;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumWaitMatchingPolling(int type, int id) {
        // type goes to room_type and id goes to battle_id. Both are ints, so passing them swapped
        // still compiles and sends the wrong values.
        room_type = type;
        battle_id = id;
    }
}

/// <summary>[RES] フリーマッチ/レートマッチの相手待ちポーリング応答</summary>
[Serializable]
public class ResponseData_ColosseumWaitMatchingPolling : ResponseData_Base
{
    /// <summary> 正常にマッチングしたかどうか</summary>
    public bool is_matching;

    /// <summary> 対戦ID</summary>
    public int battle_id;

    /// <summary>参加者情報</summary>
    public Cosmicball.EntryData[] entry_users;
}

// ------------------------
// 対戦参加者の出し手の確定
// ------------------------

/// <summary>[REQ] 対戦参加者の出し手の確定リクエスト</summary>
[Serializable]
public class RequestData_ColosseumUpdateBattleFormation : RequestData_Base
{
    /// <summary> 対戦ID</summary>
    public int battle_id;

    /// <summary> ユニット編成情報配列（パネルIndex順）</summary>
    public int[] unit_formation;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumUpdateBattleFormation(int id, int[] formation) {
        // The formation array is not copied, so editing it after construction changes this
        // request's contents. A null formation leaves unit_formation null.
        battle_id = id;
        unit_formation = formation;
    }
}

/// <summary>[RES] 対戦参加者の出し手の確定応答</summary>
[Serializable]
public class ResponseData_ColosseumUpdateBattleFormation : ResponseData_Base
{
}

// ------------------------
// バトルレディ待ちポーリング
// ------------------------

/// <summary>[REQ] バトルレディ待ちポーリングリクエスト</summary>
[Serializable]
public class RequestData_ColosseumWaitReadyPolling : RequestData_Base
{
    /// <summary> 対戦ID</summary>
    public int battle_id;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumWaitReadyPolling(int id) {
        // Stores only the battle id. The response reports is_start, in the same shape as
        // ResponseData_BattleWaitReadyPolling.
        battle_id = id;
    }
}

/// <summary>[RES] バトルレディ待ちポーリング応答</summary>
[Serializable]
public class ResponseData_ColosseumWaitReadyPolling : ResponseData_Base
{
    // 対戦開始判定
    public bool is_start;
}

/// <summary>[REQ] マネーマッチ参加リクエスト</summary>
[Serializable]
public class RequestData_ColosseumOpenMoneyMatch : RequestData_Base
{
    /// <summary>
    /// Declares the same four fields as RequestData_ColosseumEntryMoneyMatch, listed here with the
    /// stage first.
    /// </summary>
    public int select_stage_id;
    public int select_team_no;
    public int help_user_id;
    public int help_unit_id;

    /// <summary> Constructor</summary>
    public RequestData_ColosseumOpenMoneyMatch(int stage, int team, int helperUser, int helperUnit) {
        // Uses the same argument order as the entry money-match constructor (stage, team, helper
        // user, helper unit), so the same values can be passed to either.
        select_stage_id = stage;
        select_team_no = team;
        help_user_id = helperUser;
        help_unit_id = helperUnit;
    }
}
