namespace AppDefine
{
	/// <summary>
	/// 開催イベント種類.
	/// </summary>
	public enum EEventType
	{
		/// <summary>
		/// None is 0, the default; the others count up, HiScore 1 to Rating 7.
		/// </summary>
		None = 0,
		HiScore,    ///< スコアアタック.
		NpcBoss,    ///< NPCボス, 育成ミッション.
		League,     ///< リーグマッチ.
		Soul,       ///< ソウルマッチ.
		Gurrila,    ///< ゲリラダンジョン.
		Week,       ///< ウィークダンジョン.
		Rating,		///< ランキングマッチ
	};
}
