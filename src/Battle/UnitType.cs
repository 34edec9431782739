/*
 * An empty enum: no value but its default zero exists.
 */
namespace Battle
{
	public enum UnitType
	{
	}
}
