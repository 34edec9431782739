/*
 * Unit actions as bit flags that combine with bitwise OR; NONE is zero.
 */
using System;
namespace Battle
{
	[Flags]
	public enum UnitAction
	{
		NONE = 0,
		PASS = 1,
		CATCH = 2,
		HIT = 4,
		MISS = 8,
		OUT = 0x10,
		MOVE = 0x20
	}
}
