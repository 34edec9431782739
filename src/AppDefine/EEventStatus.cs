namespace AppDefine
{
	public enum EEventStatus
	{
		None,		// 開催情報なし
		Announce,	// 告知中
		Open,		// 開催中
		Interval,	// 休憩中
		Close,		// 終了
	}
}
