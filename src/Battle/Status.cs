namespace Battle
{
	public class Status
	{
		/// <summary>
		/// A unit's statuses; each is one bit (1 &lt;&lt; type) of the unit's status.
		/// </summary>
		public enum Type
		{
			DON_PASS,
			PARALYSIS,
		}
	}
}
