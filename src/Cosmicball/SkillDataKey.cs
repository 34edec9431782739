/*
 * Value key identifying a skill at a given level for hash-based lookups. SetData fills it either
 * from a SkillData or from raw numbers, and equality and hashing use only the id and level pair.
 */
namespace Cosmicball
{
    public struct SkillDataKey
    {
        //==========================================
        #region MEMBER VARIABLES
        //==========================================

        private int m_SkillId;
        private int m_Level;
        
        //==========================================
        #endregion MEMBER VARIABLES
        //==========================================


        //==========================================
        #region PUBLIC METHODS

        public void SetData(SkillData skill)
        {
            if (skill != null)
            {
                m_SkillId = skill.skill_id;
                m_Level = skill.level;
            }
            else
            {
                // A null skill produces the same key as a default-constructed struct.
                m_SkillId = 0;
                m_Level = 0;
            }
        }

        public void SetData(int id, int lv)
        {
            m_SkillId = id;
            m_Level = lv;
        }

        //==========================================
        #endregion PUBLIC METHODS
        //==========================================

        //==========================================
        #region OVERRIDE METHODS

        public override int GetHashCode()
        {
            // Skill 12 at level 3 hashes to 1203. Equal keys always hash equal, while pairs like
            // (1, 100) and (2, 0) share a hash and are told apart by Equals.
            return m_SkillId * 100 + m_Level;
        }

        public override bool Equals(object obj)
        {
            // Only a boxed SkillDataKey can compare equal; null or any other type is unequal.
            if (obj == null || obj.GetType() != typeof(SkillDataKey))
            {
                return false;
            }

            SkillDataKey skillKey = (SkillDataKey)obj;
            return m_SkillId == skillKey.m_SkillId && m_Level == skillKey.m_Level;
        }


        //==========================================
        #endregion OVERRIDE METHODS
        //==========================================

    }
}
