/*
 * Declares serializable request and response shapes for club-house operations on units and teams:
 * initial load, formation setup and reset, selling, healing, protection, learning and forgetting
 * abilities, bonus reset, fusion and synthesis, recolouring, renaming, emblems, team extension,
 * limit breaks, the picture book, captain selection, growth tables and the roulette steps. Most
 * request constructors copy their arguments straight into fields, and arrays are stored by
 * reference rather than copied. The two formation requests instead rebuild fresh Formation objects
 * from a Cosmicball.TeamData. The multi-team request also skips teams that have no formations and
 * compacts what remains. Response types only declare fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has the same three fields with the same names and types as RequestData_ColosseumInit.
/// conditionRequestUnitIds is null unless a caller assigns it.
/// </summary>
[Serializable]
public class RequestData_ClubHouseInit : RequestData_Base
{
    /// <summary>チーム情報キャッシュ利用フラグ</summary>
    public bool useTeamCache;
    /// <summary>トレーニング中のユニット参照フラグ</summary>
    public bool isTrainingTeam;
	/// <summary>参照が必要なキャラID配列</summary>
	public int[] conditionRequestUnitIds;
}

/// <summary>
/// Bundles club, team, unit, skill, friend, VIP, rating and money state in one reply. Many fields,
/// among them teamArray, unitArray, skillArray, unitCondition, teamTraining and teamMenuCost, match
/// ResponseData_ColosseumInit by name and type. trainingArray appears only here.
/// </summary>
[Serializable]
public class ResponseData_ClubHouseInit : ResponseData_Base
{
    /// <summary>クラブデータ</summary>
    public Cosmicball.ClubData clubData;
    /// <summary>チームデータ配列</summary>
    public Cosmicball.TeamData[] teamArray;
    /// <summary>マネーマッチチームデータ</summary>
    public Cosmicball.MoneyMatchTeamInfo teamMoneyMatch;
    /// <summary>チームのアバターに使うユニットのID</summary>
    public int avatar_unit_id;
    /// <summary>ユニットデータ配列</summary>
    public Cosmicball.UnitData[] unitArray;
    /// <summary>トレーニング配列</summary>
    public Cosmicball.TrainingData[] trainingArray;
	/// <summary>ユニット所持上限</summary>
	public int unitLimit;
    /// <summary>ユニット所持上限拡張済数</summary>
    public int unitExtendLimit;
	/// <summary>ユニット所持上限アップの現在価格</summary>
	public int teamLimitCost;
    /// <summary>スキルデータ配列</summary>
    public Cosmicball.SkillData[] skillArray;
    /// <summary>スキルパラメータデータ配列</summary>
    public Cosmicball.SkillParamData[] skillParamArray;
    /// <summary> 融合必殺キャラ配合スキル情報 </summary>
    public Cosmicball.UnitSpecialMixCombi[] fusionSpCombiArray;
    /// <summary> 融合必殺キャラ情報 </summary>
    public Cosmicball.UnitData[] fusionSpUnitArray;
    /// <summary>HP回復の価格</summary>
    public int recover_price;
    /// <summary>ボイスデータ配列</summary>
    public Cosmicball.VoiceData[] voiceArray;
    /// <summary>キャラクター状態情報</summary>
    public Cosmicball.UnitConditionUpdateData[] unitCondition;
    /// <summary>チームトレーニング情報</summary>
    public Cosmicball.TeamTrainingUpdateData[] teamTraining;
    /// <summary>チームメニューウィジェット用価格情報</summary>
    public Cosmicball.TeamMenuWidgetPayCost teamMenuCost;
    /// <summary>スキルアイテムデータ配列</summary>
    public Cosmicball.SkillItemData[] skillItems;

    /// <summary>フレンド人数</summary>
    public int friendNum;
    /// <summary>フレンド人数MAX</summary>
    public int friendMaxNum;
    /// <summary>フレンドID</summary>
    public string friendID;
    /// <summary>クラブID</summary>
    public string clubID;

    /// <summary>ユーザーのVIPデータ</summary>
    public Cosmicball.UserVipData user_vip_data;
    /// <summary>VIP一覧データ</summary>
    public Cosmicball.VipData[] vip_data;

    /// <summary>レーティングマッチの勝点合計</summary>
    public int allRatingPt;
    /// <summary>現在のクラブのレーティングランク情報</summary>
    public Cosmicball.RatingRankData ratingRankData;

    /// <summary>チュートリアルステップ番号</summary>
    public int tutorial_step;

    /// <summary>保有ゲームマネー</summary>
    public int game_money;
    /// <summary>保有有償リアルマネー</summary>
    public int real_money;
    /// <summary>保有交換スキルマネー</summary>
    public int exchange_money;
    /// <summary>ログインユーザーデータ</summary>
    public Cosmicball.UserData userData;
    /// <summary> 保持バーチャルマネーの情報</summary>
    public Cosmicball.ShopVMoneyData vmoney_data;

    /// <summary> 強化NOTICE表示可否</summary>
    public bool reinforce_notice;
}

// ------------------------
// マルチ編成機能
// ------------------------

/// <summary>[REQ] チームの編成設定</summary>
[Serializable]
public class RequestData_ClubHouseMultiTeamSetupFormation : RequestData_Base
{
    /// <summary> 編成設定情報 </summary>
    public SetupData[] setupList;

    /// <summary>複数個のTeamDataから情報取得用のConstrctor</summary>
    public RequestData_ClubHouseMultiTeamSetupFormation(Dictionary<int, Cosmicball.TeamData> dictTeam)
    {
        // A null dictionary returns before setupList is assigned, leaving it null. An empty
        // dictionary instead yields a zero-length array, so callers must handle both null and
        // empty.
        if (dictTeam == null) {
            return;
        }

        // The array is sized to the whole dictionary before filtering and cut to the stored
        // entries after it.
        setupList = new SetupData[dictTeam.Count];
        // Keys are never read. Each entry's number comes from team.team_id inside SetupData.
        // Entries follow Dictionary.Values enumeration order, which a Dictionary does not
        // guarantee to match key order.
        int index = 0;
        foreach (var team in dictTeam.Values) {
            // Teams with a null formations array are dropped here instead of being sent as empty
            // setups. A non-null formations array of length zero still produces an entry, with an
            // empty formations list.
            if (team == null || team.formations == null) {
                continue;
            }

            // index advances only on a stored entry, so filled slots always come first. For
            // example, 3 teams with 1 skipped gives [setup, setup].
            setupList[index] = new SetupData(team);
            index++;
        }
        // Array.Resize copies the first index elements into an array of that length, so the
        // trailing null slots left by skipped teams disappear. When nothing is skipped, the length
        // stays equal to dictTeam.Count.
        Array.Resize(ref setupList, index);
    }

    /// <summary> 各パネルの情報 </summary>
    public class Formation
    {
        /// <summary>キャラクターのID</summary>
        public int unit_id = 0;
        /// <summary>パネルの番号</summary>
        public int position_no = 0;
    }


    /// <summary> 編成設定情報 </summary>
    public class SetupData
    {
        /// <summary>チームのID</summary>
        public int team_no;
        /// <summary>各パネルの情報</summary>
        public Formation[] formations;

        /// <summary> 1つのチーム設定情報から生成するConstructor</summary>
        public SetupData (Cosmicball.TeamData team)
        {
            // The guard lets a direct call with a null team or null formations return without
            // throwing. The object is then left with team_no 0 and formations null. The multi-team
            // constructor already filters both cases before it calls here.
            if (team == null || team.formations == null) {
                return;
            }

            team_no = team.team_id;
            var length = team.formations.Length;
            formations = new Formation[length];
            // Each slot becomes a new Formation holding copied ints, so later edits to the team's
            // formations do not change this setup. A null element inside team.formations still
            // throws NullReferenceException when unit_id is read.
            for (int i = 0; i < length; ++i) {
                formations[i] = new Formation();
                formations[i].unit_id = team.formations[i].unit_id;
                formations[i].position_no = team.formations[i].position_no;
            }
        }
    }
}

/// <summary>[RES] チームの編成設定</summary>
[Serializable]
public class ResponseData_ClubHouseMultiTeamSetupFormation : ResponseData_Base
{
}


// ------------------------
// チーム編成機能
// ------------------------

/// <summary>[REQ] チームの編成設定</summary>
[Serializable]
public class RequestData_ClubHouseTeamSetupFormation : RequestData_Base
{
    /// <summary>チームのID</summary>
    public int team_no;
    /// <summary>各パネルの情報</summary>
    public Formation[] formations;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseTeamSetupFormation(Cosmicball.TeamData team)
    {
        // There are no null checks here. A null team or a null team.formations throws
        // NullReferenceException, unlike SetupData, which returns quietly. Callers must pass a
        // team that has a formations array.
        team_no = team.team_id;
        formations = new Formation[team.formations.Length];
        // Copies each panel into this class's own nested Formation type. It is a different type
        // from RequestData_ClubHouseMultiTeamSetupFormation.Formation despite the shared name and
        // fields, so instances of one cannot be assigned to arrays of the other.
        for (int i = 0; i < formations.Length; ++i) {
            formations[i] = new Formation();
            formations[i].unit_id = team.formations[i].unit_id;
            formations[i].position_no = team.formations[i].position_no;
        }
    }

    /// <summary> 各パネルの情報 </summary>
    public class Formation
    {
        /// <summary>キャラクターのID</summary>
        public int unit_id = 0;
        /// <summary>パネルの番号</summary>
        public int position_no = 0;
    };
}

/// <summary>[RES] チームの編成設定</summary>
[Serializable]
public class ResponseData_ClubHouseTeamSetupFormation : ResponseData_Base
{
}

// ------------------------
// チーム編成リセット機能
// ------------------------

/// <summary>[REQ] チームの編成リセット</summary>
[Serializable]
public class RequestData_ClubHouseTeamBreakupFormation : RequestData_Base
{
    /// <summary>チーム番号</summary>
    public int team_no;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseTeamBreakupFormation(Cosmicball.TeamData team) {
        // Only team_id is read from the team, and a null team throws NullReferenceException. No
        // formation data is copied.
        team_no = team.team_id;
    }
}

/// <summary>[RES] チームの編成リセット</summary>
[Serializable]
public class ResponseData_ClubHouseTeamBreakupFormation : ResponseData_Base
{
}

// ------------------------
// ユニット売却機能
// ------------------------

/// <summary>[REQ] ユニット売却</summary>
[Serializable]
public class RequestData_ClubHouseSellUnit : RequestData_Base
{
    /// <summary>一括売却するユニットのID一覧</summary>
    public int[] unitIDArray;
}

/// <summary>[RES] ユニット売却</summary>
[Serializable]
public class ResponseData_ClubHouseSellUnit : ResponseData_Base
{
	/// <summary>保有ゲームマネー</summary>
	public int game_money;
    /// <summary>保有交換スキルマネー</summary>
    public int exchange_money;
}

// ------------------------
// ユニットの体力回復
// ------------------------

/// <summary>[REQ] 体力回復リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseRecoverUnit : RequestData_Base
{
}

/// <summary>[RES] 体力回復応答</summary>
[Serializable]
public class ResponseData_ClubHouseRecoverUnit : ResponseData_Base
{
	/// <summary>保有有償リアルマネー</summary>
	public int real_money;
}

// ------------------------
// ユニットの保護
// ------------------------

/// <summary>[REQ] 保護リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseProtectUnit : RequestData_Base
{
	/// <summary>ユニットid</summary>
	public int unit_id = 0;
	/// <summary>フラグ</summary>
	public bool protect = false;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseProtectUnit(int id, bool isProtect) {
        // Field initializers run before this body, which overwrites them with the arguments.
        // Because this constructor is declared, the class has no parameterless constructor.
        unit_id = id;
        protect = isProtect;
    }
}

/// <summary>
/// Declares the same two fields with the same defaults as the protect request.
/// </summary>
[Serializable]
public class ResponseData_ClubHouseProtectUnit : ResponseData_Base
{
	/// <summary>ユニットid</summary>
	public int unit_id = 0;
	/// <summary>フラグ</summary>
	public bool protect = false;
}

// ------------------------
// ユニットの特技の忘却
// ------------------------

/// <summary>[REQ] 特技忘却リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseForgetAbility : RequestData_Base
{
    /// <summary>ユニットid</summary>
    public int unit_id;

    /// <summary>対象スキルid</summary>
    public int skill_id;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseForgetAbility(int _unit_id, int _skill_id) {
        // Both ids are stored exactly as passed. This constructor does not relate the skill to the
        // unit.
        unit_id = _unit_id;
        skill_id = _skill_id;
    }
}

/// <summary>[RES] 特技忘却応答</summary>
[Serializable]
public class ResponseData_ClubHouseForgetAbility : ResponseData_Base
{
    /// <summary>ユニットid</summary>
    public int unit_id;

    /// <summary>対象スキルid</summary>
    public int skill_id;

    /// <summary>所持ゲームマネー数</summary>
    public int game_money;
}

// ------------------------
// ユニットの特技の取得、及び特技枠拡張
// ------------------------

/// <summary>[REQ] 特技取得リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseLearnAbility : RequestData_Base
{
    /// <summary>ユニットid</summary>
    public int unit_id;

    /// <summary>スキルの玉のid</summary>
    public int skill_item_id;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseLearnAbility(int _unit_id, int _skill_item_id) {
        // skill_item_id names the item to consume. The response reports the same id again,
        // together with the remaining count in skill_item_num.
        unit_id = _unit_id;
        skill_item_id = _skill_item_id;
    }
}

/// <summary>[RES] 特技取得応答</summary>
[Serializable]
public class ResponseData_ClubHouseLearnAbility : ResponseData_Base
{
    /// <summary>ユニットid</summary>
    public int unit_id;

    /// <summary>スキルの玉のid</summary>
    public int skill_item_id;

    /// <summary>スキルの玉の所持数</summary>
    public int skill_item_num;

    /// <summary>カードのデータ</summary>
    public Cosmicball.UnitData unit_after;

    /// <summary>カードの習得スキル情報</summary>
    public Cosmicball.SkillData[] skill_list;
}

// ------------------------
// スキルの玉の回収
// ------------------------

/// <summary>[RES] 特技玉回収応答</summary>
[Serializable]
public class ResponseData_ClubHouseRecallSkillItem : ResponseData_Base
{
    /// <summary>ユニットid</summary>
    public int unit_id;

    /// <summary>対象スキルid</summary>
    public int skill_id;

    /// <summary>回収代</summary>
    public int real_money;

    /// <summary>戻ってくるアイテムの情報</summary>
    public Cosmicball.SkillItemData skill_item;
}

// ------------------------
// ユニットのボーナスリセット
// ------------------------

/// <summary>[REQ] ボーナスリセットリクエスト</summary>
[Serializable]
public class RequestData_ClubHouseResetBonus : RequestData_Base
{
	/// <summary>ユニットid</summary>
	public int unit_id = 0;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseResetBonus(int id) {
        // Stores the id as passed, overwriting the 0 initializer.
        unit_id = id;
    }
}

/// <summary>[RES] ボーナスリセット応答</summary>
[Serializable]
public class ResponseData_ClubHouseResetBonus : ResponseData_Base
{
	/// <summary>ユニット情報</summary>
	public Cosmicball.UnitData unit;
	/// <summary>保有有償リアルマネー</summary>
	public int real_money;
    /// <summary>保有交換スキルマネー</summary>
    public int exchange_money;
}

// ------------------------
// ユニットの融合
// ------------------------

/// <summary>[REQ] ユニット融合リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseMixUnit : RequestData_Base
{
	/// <summary>ベースのユニットID</summary>
	public int src_id;
	/// <summary>融合に使うユニットIDリスト</summary>
	public int[] dst_id_array;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseMixUnit(int _src_id, int[] _dst_id_array) {
        // Both arguments are stored as given. dst_id_array keeps the caller's array reference, not
        // a copy, so changing that array after construction changes this request. The response
        // declares its own separate dst_id_array field.
        src_id = _src_id;
        dst_id_array = _dst_id_array;
    }
}

/// <summary>[RES] ユニット融合応答</summary>
[Serializable]
public class ResponseData_ClubHouseMixUnit : ResponseData_Base
{
	/// <summary>融合後のユニットデータ</summary>
	public Cosmicball.UnitData unit;
	/// <summary>実際にレベルアップに使われたユニットIDリスト</summary>
	public int[] dst_id_array;
	/// <summary>HP融合で増加した量</summary>
	public int hp_fusion_add;
	/// <summary>保有ゲームマネー数</summary>
	public int game_money;
    /// <summary>スキル情報</summary>
    public Cosmicball.SkillData[] skillArray;
}

/// <summary>[RES] ユニット合成応答</summary>
[Serializable]
public class ResponseData_ClubHouseSynthesizeUnit : ResponseData_Base
{
	/// <summary>融合後のユニットデータ</summary>
	public Cosmicball.UnitData unit;
    /// <summary>実際にレベルアップに使われたユニットIDリスト</summary>
    public int[] dst_id_array;
	/// <summary>融合大成功したかどうか</summary>
	public bool great_success;
    /// <summary>合成大成功率</summary>
    public int great_success_rate;
	/// <summary>保有ゲームマネー数</summary>
	public int game_money;
    /// <summary>スキル情報</summary>
    public Cosmicball.SkillData[] skillArray;
}

// ------------------------
// 色の編集
// ------------------------

/// <summary>[REQ] 色の編集リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseEditColor : RequestData_Base
{
	/// <summary>赤成分</summary>
	public int red;
	/// <summary>緑成分</summary>
	public int green;
	/// <summary>青成分</summary>
	public int blue;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseEditColor(Color32 color) {
        // Color32 channels are bytes, so each field receives a value from 0 to 255, and alpha is
        // not carried. For example, Color32(200, 100, 50, 255) gives red 200, green 100 and blue
        // 50.
        red = color.r;
        green = color.g;
        blue = color.b;
    }

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseEditColor(int r, int g, int b) {
        // This overload stores the ints unclamped, so values outside 0 to 255 pass through as
        // given. The Color32 overload cannot produce such values.
        red = r;
        green = g;
        blue = b;
    }
}

/// <summary>[RES] 色の編集応答</summary>
[Serializable]
public class ResponseData_ClubHouseEditColor : ResponseData_Base
{
	/// <summary>赤成分</summary>
	public int red;
	/// <summary>緑成分</summary>
	public int green;
	/// <summary>青成分</summary>
	public int blue;
}

// ------------------------
// クラブ名の変更
// ------------------------

/// <summary>[REQ] クラブ名変更リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseEditName : RequestData_Base
{
	/// <summary>名前</summary>
	public string name;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseEditName(string _name) {
        // The string is stored as given, including null or empty. Neither length nor content is
        // checked here.
        name = _name;
    }
}

/// <summary>[RES] クラブ名変更応答</summary>
[Serializable]
public class ResponseData_ClubHouseEditName : ResponseData_Base
{
	/// <summary>名前</summary>
	public string name;
}

// ------------------------
// エンブレムの変更
// ------------------------

/// <summary>[REQ] エンブレム変更リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseEditEmblem : RequestData_Base
{
	/// <summary>アイテムID</summary>
	public int item_id = 0;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseEditEmblem(int id) {
        // Stores the item id unchanged. The response carries an item_id field of the same type and
        // default.
        item_id = id;
    }
}

/// <summary>[RES] エンブレム変更応答</summary>
[Serializable]
public class ResponseData_ClubHouseEditEmblem : ResponseData_Base
{
	/// <summary>アイテムID</summary>
	public int item_id = 0;
}

// ------------------------
// チーム拡張
// ------------------------

/// <summary>[REQ] チーム拡張リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseExtendTeam : RequestData_Base
{
}

/// <summary>[RES] チーム拡張応答</summary>
[Serializable]
public class ResponseData_ClubHouseExtendTeam : ResponseData_Base
{
	/// <summary>保有リアルマネー数</summary>
	public int real_money;
	/// <summary>チームメニューウィジェット用価格情報</summary>
	public Cosmicball.TeamMenuWidgetPayCost teamMenuCost;
}

// ------------------------
// 限界突破素材取得
// ------------------------

/// <summary>[REQ] 限界突破素材取得リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseGetLimitbreakMaterial : RequestData_Base
{
    /// <summary>素材としたいユニットIDのリスト</summary>
    public int[] material_ids = null;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseGetLimitbreakMaterial(int[] ids) {
        // Keeps the caller's array reference, so edits to ids after construction show up in
        // material_ids. A null argument leaves the field null.
        material_ids = ids;
    }
}

/// <summary>[RES] 限界突破素材取得応答</summary>
[Serializable]
public class ResponseData_ClubHouseGetLimitbreakMaterial : ResponseData_Base
{
	/// <summary>条件チェック済みの限界突破素材リスト</summary>
	public Cosmicball.UnitLimitBreakMaterialInfo[] material_info_list = null;
	/// <summary>傷薬情報リスト</summary>
	public Cosmicball.LimitBreakItem[] item_list = null;
}

// ------------------------
// ユニット限界突破
// ------------------------

/// <summary>[REQ] ユニット限界突破リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseUnitLimitbreak : RequestData_Base
{
	/// <summary>限界突破を行うユニットcard_id</summary>
	public int unit_id;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseUnitLimitbreak(int unit) {
        // Stores the single unit id. The response returns updated unit, money and material lists
        // in one reply.
        unit_id = unit;
    }
}

/// <summary>[RES] ユニット限界突破応答</summary>
[Serializable]
public class ResponseData_ClubHouseUnitLimitbreak : ResponseData_Base
{
	/// <summary>限界突破を行ったユニットの情報</summary>
	public Cosmicball.UnitData unit;
	/// <summary>保有ゲームマネー</summary>
	public int game_money;
	/// <summary>条件チェック済みの限界突破素材リスト</summary>
	public Cosmicball.UnitLimitBreakMaterialInfo[] material_info_list = null;
	/// <summary>傷薬情報リスト</summary>
	public Cosmicball.LimitBreakItem[] item_list = null;
}

// ------------------------
// 図鑑
// ------------------------

/// <summary>[REQ] 図鑑リクエスト</summary>
[Serializable]
public class RequestData_ClubHousePictureBook : RequestData_Base
{
}

/// <summary>[RES] 図鑑応答</summary>
[Serializable]
public class ResponseData_ClubHousePictureBook : ResponseData_Base
{
	/// <summary>図鑑のユニットデータ</summary>
	public Cosmicball.UnitData[] unitArray;
	/// <summary>図鑑のスキルデータ</summary>
	public Cosmicball.SkillData[] skillArray;
}

// ------------------------
// 引退キャラ設定
// ------------------------

/// <summary>[REQ] 引退キャラ設定リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseSetCaptaionUnit : RequestData_Base
{
	/// <summary>引退キャラに設定したいユニットcard_id</summary>
	public int unit_id;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseSetCaptaionUnit(int _unit_id) {
        // Stores the chosen unit id. The response holds a unit_id of the same type.
        unit_id = _unit_id;
    }
}

/// <summary>[RES] 引退キャラ設定応答</summary>
[Serializable]
public class ResponseData_ClubHouseSetCaptaionUnit : ResponseData_Base
{
	/// <summary>引退キャラに設定したユニットcard_id</summary>
	public int unit_id;
}

// ------------------------
// 育成タイプ情報取得
// ------------------------

/// <summary>[REQ] 育成タイプ情報取得リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseGrowthTable : RequestData_Base
{
	/// <summary>情報取得したいユニット毎の育成タイプのID</summary>
	public int[] growth_ids;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseGrowthTable(int[] ids) {
        // Keeps the caller's array reference rather than copying it. Duplicates and nulls pass
        // through unchanged.
        growth_ids = ids;
    }
}

/// <summary>[RES] 育成タイプ情報取得応答</summary>
[Serializable]
public class ResponseData_ClubHouseGrowthTable : ResponseData_Base
{
	/// <summary>ユニット情報</summary>
	public Cosmicball.UnitGrowthData[] growthArray;
    /// <summary>同種ガチャボーナス倍率</summary>
    public int same_type_bonus_rate;
}

// ------------------------
// ルーレット開始
// ------------------------

/// <summary>[REQ] ユニット合成リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseStartRoulette : RequestData_Base
{
    /// <summary>ベースのユニットID</summary>
    public int base_id;
    /// <summary>合成素材に使うユニットID</summary>
    public int material_id;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseStartRoulette(int baseUnitId, int materialUnitId) {
        // The base unit comes first and the material second. Swapping the arguments swaps the two
        // roles in the request, since both are plain ints.
        base_id = baseUnitId;
        material_id = materialUnitId;
    }
}

/// <summary>[RES] ユニット合成応答（ルーレット状態で返る）</summary>
[Serializable]
public class ResponseData_ClubHouseStartRoulette : ResponseData_Base
{
    /// <summary>ルーレット結果情報</summary>
    public Cosmicball.UnitMixRouletteResult result;
    /// <summary>ルーレットの結果ユニット情報</summary>
    public Cosmicball.UnitData result_unit;
    /// <summary>ルーレット再抽選にかかる現在のかけ直し代</summary>
    public int retry_cost;
    /// <summary>現在のゲームマネー数</summary>
    public int game_money;
    /// <summary>現在のリアルマネー</summary>
    public int real_money;
}

// ------------------------
// ルーレット賭け直し
// ------------------------

/// <summary>[REQ] ルーレット賭け直しリクエスト</summary>
[Serializable]
public class RequestData_ClubHouseRetryRoulette : RequestData_Base
{
}

/// <summary>[RES] ユニット合成応答（ルーレット状態で返る）</summary>
[Serializable]
public class ResponseData_ClubHouseRetryRoulette : ResponseData_Base
{
    /// <summary>ルーレット結果情報</summary>
    public Cosmicball.UnitMixRouletteResult result;
    /// <summary>ルーレットの結果ユニット情報</summary>
    public Cosmicball.UnitData result_unit;
    /// <summary>ルーレット再抽選にかかる現在のかけ直し代</summary>
    public int retry_cost;
    /// <summary>現在のゲームマネー数</summary>
    public int game_money;
    /// <summary>現在のリアルマネー</summary>
    public int real_money;
}


// ------------------------
// ルーレット確定
// ------------------------

/// <summary>[REQ] ルーレット確定リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseFixRoulette : RequestData_Base
{
}

/// <summary>[RES] ルーレット確定応答</summary>
[Serializable]
public class ResponseData_ClubHouseFixRoulette : ResponseData_Base
{
    /// <summary>合成用ベースユニットID</summary>
    public int base_unit_id;
    /// <summary>合成用の素材ユニットID</summary>
    public int material_unit_id;
    /// <summary>合成時に使用したベースのスキル玉</summary>
    public int base_item_id;
    /// <summary>合成時に使用した素材のスキル玉</summary>
    public int material_item_id;
    /// <summary>合成後のユニット情報</summary>
    public Cosmicball.UnitData result_unit;
    /// <summary>合成大成功・大失敗でランダムに返却されるスキル情報</summary>
    public Cosmicball.SkillData[] skill_list;
    /// <summary>合成完了後のキャラクタの特技情報</summary>
    public Cosmicball.SkillData[] ability_array;
    /// <summary>合成結果情報</summary>
    public Cosmicball.UnitMixRouletteResult result;
	/// <summary>所持ゲームマネー</summary>
	public int game_money;
    /// <summary> 所持リアルマネー</summary>
    public int real_money;
}

// ------------------------
// ルーレットで引き当てた特技へ変更
// ------------------------

/// <summary>[REQ] 特技選択リクエスト</summary>
[Serializable]
public class RequestData_ClubHouseSkillSelectRoulette : RequestData_Base
{
    /// <summary>所持特技欄の保存設定(RouletteSelectTypeの値)</summary>
    public Cosmicball.RouletteSelectedSkill[] ability;

    /// <summary> Constructor</summary>
    public RequestData_ClubHouseSkillSelectRoulette(Cosmicball.RouletteSelectedSkill[] skills) {
        // Holds the caller's array reference, so its contents are whatever that array holds at the
        // time it is read. A null argument leaves ability null.
        ability = skills;
    }
}

/// <summary>[RES] 特技選択応答</summary>
[Serializable]
public class ResponseData_ClubHouseSkillSelectRoulette : ResponseData_Base
{
    /// <summary>合成後のユニット情報</summary>
    public Cosmicball.UnitData result_unit;
    /// <summary>合成大成功・大失敗でランダムに返却されるスキル情報</summary>
    public Cosmicball.SkillData[] skill_list;
}
