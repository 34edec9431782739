namespace Battle
{
	/// <summary>
	/// The curve a ball is passed along.
	/// </summary>
	public enum CurveType
	{
		/// Cubic Hermite curve between two points with a tangent at each.
		CUBIC_PRIME,
	}
}
