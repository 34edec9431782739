/*
 * Serializable record for one skill slot of a unit, holding its slot type, position number and an
 * optional resolved SkillData. SortByType is a Comparison usable with List.Sort that orders slots
 * by type and then by number.
 */
using System;

/// <summary>
/// スキルスロットデータ
/// </summary>
namespace Cosmicball
{
    [System.Serializable]
    public class SkillSlotData
    {
        public int slot_type;
        public int number;
        public int skill_id;
        public SkillData skill;
        public int skill_level;

        public SkillSlotData()
        {
            slot_type = 0;
            number = 0;
            skill_id = 0;
            skill = null;
            skill_level = 0;
        }

        public AppDefine.ESkillSlotType SkillSlotType
        {
            get
            {
                // Undefined slot numbers map to None.
                if (Enum.IsDefined(typeof(AppDefine.ESkillSlotType), slot_type))
                {
                    return (AppDefine.ESkillSlotType)slot_type;
                }

                return AppDefine.ESkillSlotType.None;
            }
        }

        /// <summary>
        /// A slot counts as filled only when it has a positive id and the SkillData reference is
        /// set.
        /// </summary>
        public bool IsSkill { get { return skill_id > 0 && skill != null; } }
        
        public static int SortByType (SkillSlotData p1, SkillSlotData p2)
        {
            // Null entries sort to the end; two nulls are equal.
            if ( p1 == null)
            {
                return p2 == null ? 0 : 1;
            }
            if (p2 == null)
            {
                return -1;
            }

            if (p1.slot_type < p2.slot_type)
            {
                return -1;
            }
            else if (p1.slot_type > p2.slot_type) 
            {
                return 1;
            }
            
            // Equal types order by number: numbers 5 and 2 give 3, which places p1 after p2.
            return p1.number - p2.number;
        }
    }
}
