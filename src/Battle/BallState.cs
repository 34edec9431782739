namespace Battle
{
	/// <summary>
	/// The ball's state; Null is no ball in play.
	/// </summary>
	public enum BallState
	{
		Null,
		/// ルーズボール: a hit ball falling, a ball bouncing off a catch, bouncing inside, its last bounce
		HitBallFalling,
		RecieveAerial,
		InBounding,
		LastBounding,
		/// スピン: rising, spinning on the ground, passed to the receiver, caught
		SpinAerial,
		SpinGround,
		SpinPass,
		SpinCatched,
		/// テレポート中
		InTeleporting,
	}
}
