/// <summary>
/// Filter bits of the unit lists; the rarities are one bit each.
/// </summary>
public enum GetEMDataNo
{
	RARITY1 = 1 << 0,
	RARITY2 = 1 << 1,
	RARITY3 = 1 << 2,
	RARITY4 = 1 << 3,
	RARITY5 = 1 << 4,
	RARITY6 = 1 << 5,
	RARITY7 = 1 << 6,
	RARITY8 = 1 << 7,
}
