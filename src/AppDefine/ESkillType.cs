/*
 * Skill kinds: zero for none, one for the special move.
 */
namespace AppDefine
{
	public enum ESkillType
	{
		None = 0,
		Special = 1,	// 必殺技
	}
}
