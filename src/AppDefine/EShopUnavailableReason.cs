namespace AppDefine
{
	/// <summary>
	/// 購入不可能な理由
	/// </summary>
	/// <remarks>
	/// アプリケーション連携用の区分
	/// </remarks>
	public enum EShopUnavailableReason
	{
		/// <summary>
		/// Available is 0; the rest count up, VipLevel 1 through PayItem 4.
		/// </summary>
		Available = 0,	//!< 購入可能	


		VipLevel,		//!< VIPレベルが足りない

		TotalLimit,		//!< 累計購入上限に達している
        DailyLimit,     //!< 本日の購入上限に達している

		PayItem,		//!< 購入に必要な物が無い.
	}
}
