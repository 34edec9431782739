using System;
namespace Battle
{
	/// <summary>
	/// A panel's statuses, one bit each.
	/// </summary>
	[Flags]
	public enum PanelAltType
	{
		NONE = 0,
		DO_NOT_PUT = 1,
	}
}
