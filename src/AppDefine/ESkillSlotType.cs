namespace AppDefine
{
	public enum ESkillSlotType
	{
		None = 0,
		SpecialActive = 1,		// 必殺技
		UniqueProperty = 2,		// 得意技
		NormalProperty = 3,		// 特殊能力
	}
}
