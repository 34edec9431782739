/*
 * Declares serializable data shapes for battles: per-unit battle parameters, special-skill master
 * records, stage and constant settings, participant data, and request/response pairs for readying,
 * continuing, sending commands, finishing turns and posting the result. Every request type carries
 * a battle_id. Turn-level requests also carry turn_num, and the polling responses report flags
 * such as is_start, op_exited and turn_finished. The classes are field holders with a few
 * exceptions: the unit and participant classes each offer a shallow copy with display strings
 * cleared for hashing, and BattleCommand's constructor pre-sizes its home panel list.
 */
using System;
using UnityEngine;

/// <summary>
/// Extends Cosmicball.UnitData, so the copy made by ShallowCopyForHash carries every base-class
/// field as well as the ones declared here.
/// </summary>
[Serializable]
public class BattleUnitParamData : Cosmicball.UnitData
{
    public bool is_absent;
    public int current_hp;
    public string unit_name;
    public string text;
    /// <summary>
    /// Raw integer behind the unitType property. Any value is accepted here, including values that
    /// match no named Battle.UnitType member.
    /// </summary>
    public int unit_type;
    public int home_panel;
    public int special_skill_id;
    /// <summary>
    /// This array, special_skill_level and unique_flag_list are reference fields, so the copy
    /// returned by ShallowCopyForHash shares them with the original rather than holding its own.
    /// Editing an element through either object changes both.
    /// </summary>
    public int[] property_skill_ids;
    public int[] special_skill_level;
    public int voice_group_id;
    public int unit_group_id;
    public int ai_type_atk;
    public int ai_type_def;
    public bool[] unique_flag_list;
    public string hero_planet;

    /// <summary>コンストラクタ</summary>
    public BattleUnitParamData()
    {
    }

    //========================================================================
    // プロパティ
    //========================================================================

    /// <summary>ユニットタイプを取得する</summary>
    public Battle.UnitType unitType
    {
        // The cast does no range check. A unit_type of 99 yields (Battle.UnitType)99 even when no
        // member has that value, so a switch on unitType only reaches its default branch for such
        // values.
        get { return (Battle.UnitType)unit_type; }
    }

    //========================================================================
    // 操作
    //========================================================================

    /// <summary>このインスタンスの浅いコピーを作成し、ハッシュ値計算用にnullな値をセットする。</summary>
    public BattleUnitParamData ShallowCopyForHash() {
        // MemberwiseClone copies every field as it stands. Value fields become independent, while
        // arrays and other reference fields still point at the same objects as this instance.
        var result = (BattleUnitParamData)this.MemberwiseClone();
        // Only the copy's string references are replaced, so the original keeps its unit_name and
        // text. Two units that differ only in these two strings produce identical copies, and any
        // hash taken from those copies matches.
        result.unit_name = null;
        result.text = null;
        return result;
    }
}

[Serializable]
public class BattleComment
{
    //========================================================================
    // プロパティ
    //========================================================================

    /// <summary>アイテムID</summary>
    public int item_id;
    /// <summary>対戦開始コメント</summary>
    public string battle_start_comment;
    /// <summary>勝利時コメント</summary>
    public string battle_win_comment;
}

/// <summary>
/// One special-skill master row. Its condition_id, target_id, effect_id and cut_scene_id hold
/// values matching the same-named key fields of the condition, target, effect and scene record
/// classes below. Coded fields such as group_kind, activate_timing and cut_in_type are plain ints
/// with no range check here.
/// </summary>
[Serializable]
public class BattleSpecialSkillData
{
    /// <summary>スペシャルスキルItem_id</summary>
    public int special_skill_id;
    /// <summary>習得レベル(0～5)</summary>
    public int special_skill_level;
    /// <summary>表示名</summary>
    public string skill_name;
    /// <summary>アイコン用説明文</summary>
    public string short_description;
    /// <summary>ポップアップ用説明文</summary>
    public string long_description;
    /// <summary>見た目の種別(0:パッシブ 1:暗転あり 2:暗転なし)</summary>
    public int group_kind;
    /// <summary>フィーバーゲージ必要量</summary>
    public int need_fs_value;
    /// <summary>SSエフェクト(battle_special_skill_effect EffectID)</summary>
    public int effect_id;
    /// <summary>発動タイミング(1:特技パネル上空を通過時 2:ショット終了時)</summary>
    public int activate_timing;
    /// <summary>特技データ:スペシャルスキル種別</summary>
    public int trait_id;
    /// <summary>特技データ:特技種別に応じたパラメータ</summary>
    public int special_skill_param_id;
    /// <summary>発動条件格納領域:種別</summary>
    public int condition_id;
    /// <summary>発動条件格納領域:種別に応じたパラメータ</summary>
    public int condition_param_id;
    /// <summary>効果対象格納領域:対象タイプ種別</summary>
    public int target_id;
    /// <summary>モーションリソース名</summary>
    public string motion_resource;
    /// <summary>カットインシーン種別(1:暗転有り 2:暗転無し 3:カットイン無)</summary>
    public int cut_in_type;
    /// <summary>SSカットシーンデータ（チームデータで確定する値を引き当てる）</summary>
    public int cut_scene_id;
    /// <summary>継続ターン数</summary>
    public int turn_num;
    /// <summary>パワー補正値SSの強さ</summary>
    public int special_power;
}

/// <summary>
/// Scene row keyed by cut_scene_id. Its unit_group_id has the same name and type as the field on
/// BattleUnitParamData.
/// </summary>
[Serializable]
public class BattleSpecialSkillSceneData
{
    /// <summary>カットシーン固有ID</summary>
    public int cut_scene_id;
    /// <summary>ユニットグループ</summary>
    public int unit_group_id;
    /// <summary>特定条件での引き当て抽選値</summary>
    public int param_id;
    /// <summary>暗転時のシーンリソース</summary>
    public string scene_resource;
    /// <summary>暗転時のシーンリソースの表示位置・回転値</summary>
    public string scene_resource_pos;
    /// <summary>暗転時のシーンリソースのテクスチャマップ情報</summary>
    public string scene_resource_map;
}

/// <summary>
/// The four generic param slots take their meaning from condition_type. This class stores them
/// without interpreting them, so unused slots simply stay 0.
/// </summary>
[Serializable]
public class BattleSpecialSkillConditionData
{
    /// <summary>特技発動条件ID</summary>
    public int condition_id;
    /// <summary>特技発動条件種別</summary>
    public int condition_type;
    /// <summary>特技発動条件格納領域1</summary>
    public int param1;
    /// <summary>特技発動条件格納領域2</summary>
    public int param2;
    /// <summary>特技発動条件格納領域3</summary>
    public int param3;
    /// <summary>特技発動条件格納領域4</summary>
    public int param4;
}

/// <summary>
/// As with the condition record, param1 to param4 are read according to target_type. Nothing here
/// ties a slot to a fixed meaning.
/// </summary>
[Serializable]
public class BattleSpecialSkillTargetData
{
    /// <summary>特技効果対象ID</summary>
    public int target_id;
    /// <summary>効果対象タイプ種別</summary>
    public int target_type;
    /// <summary>効果対象格納領域1</summary>
    public int param1;
    /// <summary>効果対象格納領域2</summary>
    public int param2;
    /// <summary>効果対象格納領域3</summary>
    public int param3;
    /// <summary>効果対象格納領域4</summary>
    public int param4;
}

/// <summary>
/// One effect id maps to an array of play entries, each pairing a timing value with a resource
/// name. The array is null until assigned.
/// </summary>
[Serializable]
public class BattleSpecialSkillEffectData
{
    /// <summary>スペシャルスキルエフェクト固有ID</summary>
    public int effect_id;
    /// <summary>エフェクトデータ</summary>
    public BattleSkillEffectPlayData[] effect_data;

    /// <summary>スペシャルスキルエフェクトデータ</summary>
    public class BattleSkillEffectPlayData
    {
        /// <summary>エフェクト再生タイミング</summary>
        public int effect_timing;
        /// <summary>エフェクトリソース(.perfファイル名)</summary>
        public string resource;
    }
}

[Serializable]
public class RequestData_BattleReady : RequestData_Base
{
    /// <summary>対戦ID</summary>
    public int battle_id;
}

/// <summary>
/// Returns money, continue count and stamina state together, so a caller can refresh all three from
/// one reply.
/// </summary>
[Serializable]
public class ResponseData_BattleReady : ResponseData_Base
{
    /// <summary>バーチャルマネー情報</summary>
    public Cosmicball.ShopVMoneyData vmoney_data;
    /// <summary>ゲームマネー</summary>
    public int game_money;
    /// <summary>現在のコンティニュー回数</summary>
    public int continue_num;
    /// <summary>スタミナ情報</summary>
    public Cosmicball.StaminaData stamina_data;
}

[Serializable]
public class RequestData_BattleWaitReadyPolling : RequestData_Base
{
    /// <summary>対戦ID</summary>
    public int battle_id;
}

[Serializable]
public class ResponseData_BattleWaitReadyPolling : ResponseData_Base
{
    /// <summary>対戦開始判定</summary>
    public bool is_start;
}


[Serializable]
public class RequestData_BattleContinue : RequestData_Base
{
    /// <summary>対戦ID</summary>
    public int battle_id;
}

/// <summary>
/// vmoney_shortage and invalud_battle are independent flags, so a reply can set either, both or
/// neither alongside the updated continue_num and vmoney_data.
/// </summary>
[Serializable]
public class ResponseData_BattleContinue : ResponseData_Base
{
    /// <summary>コンティニューに必要なバーチャルマネー不足</summary>
    public bool vmoney_shortage;
    /// <summary>バーチャルマネー情報</summary>
    public Cosmicball.ShopVMoneyData vmoney_data;
    /// <summary>現在のコンティニュー回数</summary>
    public int continue_num;
    /// <summary>無効な対戦エラー</summary>
    public bool invalud_battle;
}

/// <summary>
/// Sends a single BattleCommand for the given turn. The command's own user_id identifies whose
/// input it is.
/// </summary>
[Serializable]
public class RequestData_BattleCommand : RequestData_Base
{
    public int battle_id;
    /// <summary>ターン番号</summary>
    public int turn_num;
    /// <summary>投入ユニット情報</summary>
    public BattleCommand command;
}

[Serializable]
public class ResponseData_BattleCommand : ResponseData_Base
{
}

[Serializable]
public class RequestData_BattleWaitCommandPolling : RequestData_Base
{
    public int battle_id;
}

/// <summary>
/// op_exited, op_result and get_data arrive together with turn_num and the commands array, so a
/// reader can check the opponent's state before reading the commands.
/// </summary>
[Serializable]
public class ResponseData_BattleWaitCommandPolling : ResponseData_Base
{
    /// <summary>相手ユーザーの離脱状態</summary>
    public bool op_exited;
    /// <summary>対戦結果</summary>
    public int op_result;
    /// <summary>対戦成立してデータ取得しているかどうか</summary>
    public bool get_data;
    /// <summary>ターン番号</summary>
    public int turn_num;
    /// <summary>
    /// Named like BattleCommand.turn_start_fs_for_op, but carried once for the whole response
    /// rather than per command.
    /// </summary>
    public int start_fs_for_op;
    /// <summary>
    /// Holds any number of BattleCommand entries. RequestData_BattleCommand sends exactly one entry
    /// of this type.
    /// </summary>
    public BattleCommand[] commands;
}

[Serializable]
public class RequestData_BattleTurnFinish : RequestData_Base
{
    public int battle_id;
    /// <summary>ターン番号</summary>
    public int turn_num;
}

[Serializable]
public class ResponseData_BattleTurnFinish : ResponseData_Base
{
}

[Serializable]
public class RequestData_BattleWaitTurnFinishPolling : RequestData_Base
{
    public int battle_id;
    /// <summary>ターン番号</summary>
    public int turn_num;
}

/// <summary>
/// Reports the opponent's exit and result alongside turn_finished, so a poll can end on either an
/// exit or a finished turn.
/// </summary>
[Serializable]
public class ResponseData_BattleWaitTurnFinishPolling : ResponseData_Base
{
    /// <summary>相手ユーザーの離脱状態</summary>
    public bool op_exited;
    /// <summary>対戦結果</summary>
    public int op_result;
    /// <summary>ターン終了しているかどうか</summary>
    public bool turn_finished;
}

[Serializable]
public class RequestData_BattleResult : RequestData_Base
{
    /// <summary>
    /// Unlike every other battle request here, battle_id is uint. Assigning it from the int
    /// battle_id fields therefore needs an explicit cast.
    /// </summary>
    public uint battle_id;
    public int[] record_data_list;
}

[Serializable]
public class ResponseData_BattleResult : ResponseData_Base
{
}

[Serializable]
public class BattleStageData
{
    /// <summary>ステージID</summary>
    public int stage_id;
    public string resource;
    public string bgm;
}

[Serializable]
public class BattleCommand
{
    /// <summary>ユーザーID</summary>
    public uint user_id;
    /// <summary>Sショットを使用するかどうか</summary>
    public bool use_sp_shot;
    /// <summary>ターンフェイズ</summary>
    public int phase_id;
    /// <summary>操作側ターン開始時のFSゲージ情報</summary>
    public int turn_start_fs_for_op;
    /// <summary>直前パス・ショット時の投入箇所</summary>
    public int last_throw_assgin_panel;
    /// <summary>ドラフト選出したユニット番号</summary>
    public int[] throw_unit_no;
    /// <summary>各ホームの出し手設定されたユニットID</summary>
    public int[] home_panel_list;
    /// <summary>制限時間切れでのパス・ショットかどうか</summary>
    public bool input_time_out;

    /// <summary>
    /// Apart from home_panel_list, every assignment here restates the field's default value. A new
    /// command gets six zero-filled home slots, while throw_unit_no stays null and user_id stays 0
    /// until set.
    /// </summary>
    public BattleCommand() {
        phase_id = 0;
        use_sp_shot = false;
        home_panel_list = new int[6];
        last_throw_assgin_panel = 0;
        input_time_out = false;
    }
}


/// <summary>
/// All tuning values are raw ints. Nothing in this class checks that fs_point_min, the two start
/// values and fs_point_max are in order, or that fs_provide_type is 0 or 1.
/// </summary>
[Serializable]
public class BattleConstValueData
{
    /// <summary>ConstValueマスタのID</summary>
    public int config_id;
    /// <summary>最大ターン数</summary>
    public int turn_max;
    /// <summary>次の手までの制限時間(秒単位)</summary>
    public int input_limit_time;
    /// <summary>パスを使用できる回数</summary>
    public int pass_limit_num;
    /// <summary>パワー補正値の基準値</summary>
    public int shot_power_base;
    /// <summary>試合開始時のFSゲージ</summary>
    public int battle_start_point;
    /// <summary>試合終了時のFSゲージ</summary>
    public int battle_close_point;
    /// <summary>my_fs_point_maxの基準パーセント</summary>
    public int my_fs_point_max;
    /// <summary>op_fs_point_maxの基準パーセント</summary>
    public int op_fs_point_max;
    /// <summary>FSゲージ最大値</summary>
    public int fs_point_max;
    /// <summary>FSゲージ最小値</summary>
    public int fs_point_min;
    /// <summary>FSゲージ初期値 先攻</summary>
    public int fs_point_start_first;
    /// <summary>FSゲージ初期値 後攻</summary>
    public int fs_point_start_last;
    /// <summary>FSゲージ投入ボーナスタイプ 0 or 1</summary>
    public int fs_provide_type;
    /// <summary>FSゲージ投入ボーナス増加量</summary>
    public int fs_point_add_rate;
    public int attack_bonus_rate;
    public string voice_resource;
    public int[] condition_correction_info;
};

// 試合参加者データ
[Serializable]
public class BattleEntryUserData
{
    //========================================================================
    // プロパティ
    //========================================================================

    /// <summary>ユーザID</summary>
    public uint user_id;
    /// <summary>ユーザー名</summary>
    public string user_name;
    /// <summary>AI_ID</summary>
    public int ai_id; // 0 : player, other : ai
    /// <summary>AIリソース情報</summary>
    public string ai_resource;
    /// <summary>ユーザーのVIPデータ</summary>
    public Cosmicball.UserVipData user_vip_data;
    /// <summary>自分のエンブレム情報</summary>
    public Cosmicball.EmblemData emblem;
    /// <summary>プレイヤーの色</summary>
    public Color32 color;

    /// <summary>このインスタンスの浅いコピーを作成し、ハッシュ値計算用にnullな値をセットする。</summary>
    public BattleEntryUserData ShallowCopyForHash() {
        // The clone shares the user_vip_data and emblem references with this instance, while
        // color, a Color32 struct, is copied by value. Only user_name is cleared; the unit copy
        // additionally clears text.
        var result = (BattleEntryUserData)this.MemberwiseClone();
        result.user_name = null;
        return result;
    }
}
