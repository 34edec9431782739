namespace Battle
{
	/// <summary>
	/// Why a unit is moved without input.
	/// </summary>
	public enum ForceMoveType
	{
		/// ルーズボールを捕って下がる
		LOSE_BALL_CATCH_BACK,
	}
}
