using System;
namespace Battle
{
	/// <summary>
	/// A panel's statuses, one bit each.
	/// </summary>
	[Flags]
	public enum PanelAltType
	{
		DO_NOT_PUT = 1,
	}
}
