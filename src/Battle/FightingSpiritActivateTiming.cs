namespace Battle
{
    /// <summary>
    /// スキル利用可能な段階
    /// </summary>
    public enum FightingSpiritActivateTiming : int
    {
        /// <summary>
        /// NONE is 0, the default of an unset field. The numbers are explicit, so reordering lines
        /// keeps them.
        /// </summary>
        NONE = 0,
        [DisplayName("ターン開始")]
        TURN_START = 1,                     // ターン開始時
		TURN_START_ATK = 2,                 // ターン開始時(攻撃のみ)
		TURN_START_DEF = 3,                 // ターン開始時(防御のみ)
		PRE_PASS = 4,                       // パス時
		[DisplayName("ショット時")]
		PRE_SHOT = 5,                       // ショット時
		SHOT_REACH = 6,                     // 着弾時
        PRE_RECEIVE = 7,                    // レシーブ時
        PRE_CATCH = 8,                      // 上衣を取った時
		PRE_HIT = 9,                        // 当たり時
        IS_CURB = 10,                       // カーブ時
        PPRE_OUT = 11,                      // 死亡時
        PRE_TURN = 12,                      // ターン処理開始時
        /// <summary>
        /// ALL is its own value, 13, not a bit mask. OR-ing two timings gives another timing's
        /// number, e.g. 1 | 4 = 5, which is PRE_SHOT.
        /// </summary>
        ALL = 13,                           // 全段階
        BATTLE_START = 14,                  // バトル開始時
		PRE_MISS = 15,						// ミス時
    }
}
