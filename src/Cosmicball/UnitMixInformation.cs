/*
 * Tracks how much enhancement room a source unit has left and how much a chosen set of material
 * units would fill. SetSrc, which the constructor also calls, stores the source, works out the
 * remaining HP, passive slot and unique skill level room, and resets the current totals. Either
 * SetDest overload then zeroes the totals, sums each material's contribution through AddDestUnit,
 * and caps every total at its room. IsEnableDestUnit reads those capped totals, so it gives a
 * meaningful answer only after SetSrc and then SetDest.
 */
using System.Collections.Generic;

namespace Cosmicball

{
    /// <summary>強化画面用</summary>
    public class UnitMixInformation
    {
        //==========================================
        #region PRIVATE MEMBER VARIABLES
        //==========================================

        /// <summary>強化元ユニットデータ</summary>
        private UnitData m_SrcUnit;

        //==========================================
        #endregion PRIVATE MEMBER VARIABLES
        //==========================================

        //==========================================
        #region PUBLIC MEMBER VARIABLES
        //==========================================

        /// <summary>強化できるスキル枠空き</summary>
        public int LeftSkillSlot { get; private set; }
        /// <summary>強化できる得意技スキル枠空き</summary>
        public int LeftUniqueSkillLevelUp { get; private set; }
        /// <summary>強化できるＨＰ上昇量</summary>
        public int LeftHpAdd { get; private set; }

        /// <summary>現在選択中のユニットが強化できるＨＰ上昇量</summary>
        public int CurrentHpAdd { get; private set; }
        /// <summary>現在選択中のユニットが強化できるスキル枠量</summary>
        public int CurrentSkillSlotAdd { get; private set; }
        /// <summary>現在選択中のユニットで強化できるスキルレベルアップ量</summary>
        public int CurrentSkillLevelUp { get; private set; }

        //==========================================
        #endregion PUBLIC MEMBER VARIABLES
        //==========================================

        public UnitMixInformation(UnitData src)
        {
            // A null source therefore starts with zero room and zero totals.
            SetSrc(src);
        }

        //========================================
        #region PUBLIC METHODS
        //========================================

        public void SetSrc(UnitData src)
        {
            // AddDestUnit and IsEnableDestUnit compare materials against this stored source, and
            // the totals are reset because they were measured against the old source's room.
            m_SrcUnit = src;
            CurrentHpAdd = 0;
            CurrentSkillSlotAdd = 0;
            CurrentSkillLevelUp = 0;
            // With no source every room is zero, so a later SetDest clamps any positive total down
            // to zero.
            if (src == null)
            {
                LeftSkillSlot = 0;
                LeftUniqueSkillLevelUp = 0;
                LeftHpAdd = 0;
                return;
            }

            // 現在の左右をセット
            LeftHpAdd = src.hp_fusion_max - src.add_hp;

            // A missing unique slot, or a slot without a skill, leaves no level room; for example
            // level_max 10 with slot skill_level 7 leaves room 3.
            SkillSlotData uniqueSkillSlot = src.GetUniquePassiveSkillSlot();
            SkillData uniqueSkill = uniqueSkillSlot != null ? uniqueSkillSlot.skill : null;
            if (uniqueSkillSlot != null && uniqueSkill != null)
            {
                // Uses the slot's skill_level, not skill.level as UnitReinforceInformation does.
                LeftUniqueSkillLevelUp = uniqueSkill.level_max - uniqueSkillSlot.skill_level;
            }
            else
            {
                LeftUniqueSkillLevelUp = 0;
            }

            // Free passive slots are the ability count minus the passive slots already in use.
            LeftSkillSlot = src.ability_num - src.GetPassiveSkillSlotList().Count;
        }

        /// <summary>
        /// The totals are reset first, so each call replaces the previous selection instead of
        /// adding to it, and an id listed twice is counted twice.
        /// </summary>
        public void SetDest(List<int> unitIdList, Dictionary<int, UnitData> dictUnit)
        {
            CurrentHpAdd = 0;
            CurrentSkillSlotAdd = 0;
            CurrentSkillLevelUp = 0;

            if (unitIdList != null && dictUnit != null)
            {
                foreach (int id in unitIdList)
                {
                    // Unknown ids are skipped silently.
                    if (!dictUnit.ContainsKey(id))
                    {
                        continue;
                    }

                    AddDestUnit(dictUnit[id]);
                }
            }

            // The totals are clamped so they never report more than the remaining room.
            ClampCurrentData();
        }

        /// <summary>
        /// Works like the id overload but takes units directly; null entries are ignored by
        /// AddDestUnit.
        /// </summary>
        public void SetDest(List<UnitData> unitList)
        {
            CurrentHpAdd = 0;
            CurrentSkillSlotAdd = 0;
            CurrentSkillLevelUp = 0;

            if (unitList != null)
            {
                foreach (UnitData unit in unitList)
                {
                    AddDestUnit(unit);
                }
            }

            ClampCurrentData();
        }

        /// <summary>
        /// Call SetDest first so the current totals reflect the chosen units. unit must not be
        /// null.
        /// </summary>
        public bool IsEnableDestUnit(UnitData unit)
        {
            // Spare HP room makes any unit usable, whatever its own hp_fusion_add; for example
            // LeftHpAdd 50 with a clamped CurrentHpAdd of 50 falls through to the next check.
            if (CurrentHpAdd < LeftHpAdd)
            {
                return true;
            }

            // Spare slot room helps only when the candidate brings at least one normal passive
            // slot.
            if (unit.GetNormalPassiveSkillSlotNum() > 0 && CurrentSkillSlotAdd < LeftSkillSlot)
            {
                return true;
            }

            if (m_SrcUnit != null)
            {
                // This check matches on item_id, while AddDestUnit counts levels by matching the
                // unique skill_id, so the two conditions can disagree.
                if (m_SrcUnit.item_id == unit.item_id && CurrentSkillLevelUp < LeftUniqueSkillLevelUp)
                {
                    return true;
                }
            }

            // False means every category is full or this unit cannot fill what is left.
            return false;
        }
        //========================================
        #endregion PUBLIC METHODS
        //========================================

        //========================================
        #region PRIVATE METHODS
        //========================================

        private void AddDestUnit(UnitData dest)
        {
            if (dest == null)
            {
                return;
            }

            // Contributions are summed without limits here, and ClampCurrentData caps them once
            // all units are added.
            CurrentHpAdd += dest.hp_fusion_add;
            CurrentSkillSlotAdd += dest.GetNormalPassiveSkillSlotNum();

            if (m_SrcUnit != null)
            {
                // The source's unique slot is looked up again from slotArray for every material
                // unit.
                SkillSlotData srcUniqueSkillSlot = null;
                // If several unique-property skills exist, the last one found is used.
                foreach (SkillSlotData slot in m_SrcUnit.slotArray)
                {
                    if (slot.IsSkill && slot.SkillSlotType == AppDefine.ESkillSlotType.UniqueProperty)
                    {
                        srcUniqueSkillSlot = slot;
                    }
                }

                foreach (SkillSlotData slot in dest.slotArray)
                {
                    if (slot.IsSkill && slot.SkillSlotType == AppDefine.ESkillSlotType.UniqueProperty)
                    {
                        // Only a matching unique skill id adds levels. Rarity is not considered
                        // here.
                        if (srcUniqueSkillSlot != null && srcUniqueSkillSlot.skill_id == slot.skill_id)
                        {
                            // For example, a material whose unique slot has the source's skill_id
                            // at level 2 adds 2, and each matching slot on the material adds its
                            // level.
                            CurrentSkillLevelUp += slot.skill_level;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each total is capped at its own room, so a summed HP gain of 45 against LeftHpAdd 30
        /// becomes 30.
        /// </summary>
        private void ClampCurrentData()
        {
            if (CurrentHpAdd > LeftHpAdd)
            {
                CurrentHpAdd = LeftHpAdd;
            }

            if (CurrentSkillSlotAdd > LeftSkillSlot)
            {
                CurrentSkillSlotAdd = LeftSkillSlot;
            }

            if (CurrentSkillLevelUp > LeftUniqueSkillLevelUp)
            {
                CurrentSkillLevelUp = LeftUniqueSkillLevelUp;
            }
        }
        //========================================
        #endregion PRIVATE METHODS
        //========================================

    }
}
