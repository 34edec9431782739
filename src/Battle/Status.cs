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
			/// デスウォーラント; its turns left are index 8 of a unit's list, as the loose ball reads them
			DEATH_WARRANT = 8,
		}
	}
}
