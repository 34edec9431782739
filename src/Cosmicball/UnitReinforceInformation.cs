/*
 * Previews the result of reinforcing one unit with a list of other units. SetData copies the base
 * unit's stats and adds the bonuses, experience, cost and unique skill levels that each other unit
 * supplies. It then clamps the bonuses and skill level to their caps while raising over-cap flags,
 * and derives level, experience bounds and stats from the growth table. CheckAddUnit reads that
 * stored preview to decide whether one more unit would still raise anything, so it answers for the
 * current selection only after SetData has run for it.
 */
using System.Collections.Generic;

namespace Cosmicball

{
    /// <summary>強化時のユニット情報</summary>
    public class UnitReinforceInformation
    {

        //==========================================
        #region PRIVATE MEMBER VARIABLES
        //==========================================

        /// <summary>スキルＩＤ</summary>
        private int m_uniqueSkillId;

        // 強化元アイテムデータＩＤ
        private int m_item_id;
        // 強化元レアリティ
        private int m_rarity;
        // 強化元データ
        private UnitData m_SrcUnit;

        //==========================================
        #endregion PRIVATE MEMBER VARIABLES
        //==========================================

        //==========================================
        #region PUBLIC MEMBER VARIABLES
        //==========================================

        /// <summary>強化後ＨＰ</summary>
        public int hp { get; private set; }
        /// <summary>強化後STR</summary>
        public int str { get; private set; }
        /// <summary>強化後VIT</summary>
        public int vit { get; private set; }
        /// <summary>強化後AGI</summary>
        public int agi { get; private set; }
        /// <summary>強化後DEX</summary>
        public int dex { get; private set; }

        /// <summary>強化による加算ＨＰ</summary>
        public int add_hp { get; private set; }
        /// <summary>強化による加算STR</summary>
        public int add_str { get; private set; }
        /// <summary>強化による加算VIT</summary>
        public int add_vit { get; private set; }
        /// <summary>強化による加算AGI</summary>
        public int add_agi { get; private set; }
        /// <summary>強化による加算DEX</summary>
        public int add_dex { get; private set; }

        /// <summary>強化スキルレベル</summary>
        public int unique_skill_lv { get; private set; }
        /// <summary>強化スキル最大レベル</summary>
        public int unique_skill_lv_max { get; private set; }

        /// <summary>
        /// Sum of reinforce_cost over all added units; reset to 0 on each SetData.
        /// </summary>
        public int requireMoney { get; private set; }

        /// <summary>
        /// Previewed level after reinforcement, recomputed by CalcLevelStatus.
        /// </summary>
        public int level { get; private set; }

        /// <summary>
        /// Taken from level_limitbreak_max, which caps the previewed level; stat interpolation uses
        /// the unit's level_max instead.
        /// </summary>
        public int level_max { get; private set; }

        /// <summary>
        /// Starts from the base unit and grows by each added unit's contribution; CalcLevelStatus
        /// resets it to the cap level's start when the total reaches level_max.
        /// </summary>
        public int exp { get; private set; }

        public int exp_from { get; private set; }

        public int exp_next { get; private set; }

        //----------

        /// <summary>ＨＰが最大値を超えているか</summary>
        public bool is_over_hp { get; private set; }
        /// <summary>ｓｔｒが最大値を超えているか</summary>
        public bool is_over_str { get; private set; }
        /// <summary>ｖｉｔが最大値を超えているか</summary>
        public bool is_over_vit { get; private set; }
        /// <summary>ｄｅｘが最大値を超えているか</summary>
        public bool is_over_dex { get; private set; }
        /// <summary>ａｇｉが最大値を超えているか</summary>
        public bool is_over_agi { get; private set; }
        /// <summary>経験値が最大値を超えているか</summary>
        public bool is_over_exp { get; private set; }
        /// <summary>強化スキルレベルが最大値を超えているか</summary>
        public bool is_over_unique_skill { get; private set; }

        /// <summary>スキルレベルを目標を表示（レベルマックスはＭＡＸ）</summary>
        public string unique_skill_lv_string
        {
            get
            {
                // A unit with no unique skill has both values at 0, so it also shows the cap text
                // from the "Param" table.
                if (unique_skill_lv >= unique_skill_lv_max)
                {
                    return (DWLib.TextData.GetText("Param", 301210));
                }

                return unique_skill_lv.ToString();
            }
        }

        public UnitData src_unit { get { return m_SrcUnit; } }

        //==========================================
        #endregion PUBLIC MEMBER VARIABLES
        //==========================================

        //==========================================
        #region PUBLIC METHODS
        //==========================================

        /// <summary>強化時の情報をセットする</summary>
        public void SetData(UnitData srcUnit, UnitGrowthData srcGrowth, int sameTypeBonus, List<UnitData> destUnit)
        {
            // Order matters here. m_SrcUnit must be set before AddDestUnitData compares jobs
            // through src_unit, ImportSrcData resets totals before the additions, and clamping
            // runs before CalcLevelStatus adds the bonuses to the stats.
            m_SrcUnit = srcUnit;
            // 被強化ユニットからデータを取得
            ImportSrcData(srcUnit);
            // 強化ユニットの分の上昇値を追加する
            AddDestUnitData(sameTypeBonus, destUnit);
            // 被強化ユニットの各パラメータがＭＡＸを超えないか、経験値から各値を算出しなおし
            ParamMaxValidate(srcUnit, destUnit, srcGrowth);

            // レベルからステータスを算出しなおす
            CalcLevelStatus(srcUnit, srcGrowth);
        }

        /// <summary>ユニットが強化用に追加できるユニットかどうか</summary>
        public bool CheckAddUnit(UnitData unit)
        {
            // Checks run from exclusions to gains: the first gain found returns true, and a unit
            // that improves nothing returns false.
            if (unit == null || m_SrcUnit == null)
            {
                return (false);
            }
            // 自身は除く
            if (unit.unit_id == m_SrcUnit.unit_id)
            {
                return (false);
            }

            // チーム付きは除く
            if (unit.IsTeam)
            {
                return (false);
            }

            // 守護キャラは除く
            if (unit.is_club_avatar)
            {
                return (false);
            }

            // 保護ユニットは除く
            if (unit.protect)
            {
                return (false);
            }

            // レベルが上限未満なら経験値が上昇するキャラなら追加可にする
            if (level < level_max)
            {
                // Uses the previewed level, so once the current selection already reaches the cap,
                // experience alone no longer qualifies a unit.
                if (unit.exp_fusion_add > 0)
                {
                    return (true);
                }
            }

            // 素材キャラは各ステータスの最大を超えないか
            if (unit.is_material)
            {
                // add_* already holds the clamped totals of the current selection, so a material
                // unit qualifies only while one of its positive bonuses targets a stat still below
                // its cap.
                if (add_hp < m_SrcUnit.hp_fusion_max && unit.hp_fusion_add > 0)
                {
                    return (true);
                }
                if (add_str < m_SrcUnit.str_fusion_max && unit.str_fusion_add > 0)
                {
                    return (true);
                }
                if (add_vit < m_SrcUnit.vit_fusion_max && unit.vit_fusion_add > 0)
                {
                    return (true);
                }
                if (add_agi < m_SrcUnit.agi_fusion_max && unit.agi_fusion_add > 0)
                {
                    return (true);
                }
                if (add_dex < m_SrcUnit.dex_fusion_max && unit.dex_fusion_add > 0)
                {
                    return (true);
                }
            }

            // 同じキャラかどうか
            if (unit.item_id == m_item_id)
            {
                // A unit of the same item passes on its own accumulated bonuses, using the same
                // test as the material case.
                if (add_hp < m_SrcUnit.hp_fusion_max && unit.add_hp > 0)
                {
                    return (true);
                }
                if (add_str < m_SrcUnit.str_fusion_max && unit.add_str > 0)
                {
                    return (true);
                }
                if (add_vit < m_SrcUnit.vit_fusion_max && unit.add_vit > 0)
                {
                    return (true);
                }
                if (add_agi < m_SrcUnit.agi_fusion_max && unit.add_agi > 0)
                {
                    return (true);
                }
                if (add_dex < m_SrcUnit.dex_fusion_max && unit.add_dex > 0)
                {
                    return (true);
                }
            }

            // スキルが強化されているスキルならＯＫ
            if (unique_skill_lv < unique_skill_lv_max)
            {
                // Mirrors the skill rule in AddDestUnitData, but also requires a skill level above
                // 0 so that the unit would actually add levels.
                SkillSlotData uniqueSkillSlot = unit.GetUniquePassiveSkillSlot();
                if (uniqueSkillSlot != null && uniqueSkillSlot.skill != null 
                    && uniqueSkillSlot.skill.level > 0)
                {
                    if (uniqueSkillSlot.skill.skill_id == m_uniqueSkillId // 同じスキルかどうか
                        || (unit.is_material && unit.rarity >= m_rarity))	// ユニークスキルが素材の場合、自分以上のレアリティかどうか
                    {
                        return true;
                    }
                }
            }

            return (false);
        }

        #endregion PUBLIC METHODS
        //==========================================

        //==========================================
        #region PRIVATE METHODS
        //==========================================

        /// <summary>強化の元になるユニットの情報</summary>
        private void ImportSrcData(UnitData srcUnit)
        {
            // A null base unit leaves every previous value in place.
            if (srcUnit == null)
            {
                return;
            }

            // Flags are cleared here so each SetData with a unit starts fresh; only
            // ParamMaxValidate raises them again.
            is_over_hp = false;
            is_over_str = false;
            is_over_vit = false;
            is_over_dex = false;
            is_over_agi = false;
            is_over_exp = false;
            is_over_unique_skill = false;

            // Item id and rarity are kept for the same-item and skill-material tests on added
            // units.
            m_item_id = srcUnit.item_id;
            m_rarity = srcUnit.rarity;

            // ステータス
            hp = srcUnit.hp;
            str = srcUnit.str;
            vit = srcUnit.vit;
            agi = srcUnit.agi;
            dex = srcUnit.dex;

            add_hp = srcUnit.add_hp;
            add_str = srcUnit.add_str;
            add_vit = srcUnit.add_vit;
            add_agi = srcUnit.add_agi;
            add_dex = srcUnit.add_dex;

            // The unique skill id, level and max are reset here and set again only when a skill
            // exists.
            m_uniqueSkillId = 0;
            unique_skill_lv = 0;
            unique_skill_lv_max = 0;
            // The id found here drives the same-skill test for the added units.
            SkillSlotData uniqueSkillSlot = srcUnit.GetUniquePassiveSkillSlot();
            if (uniqueSkillSlot != null && uniqueSkillSlot.skill != null)
            {
                m_uniqueSkillId = uniqueSkillSlot.skill.skill_id;
                unique_skill_lv = uniqueSkillSlot.skill.level;		// 強化レベル
                unique_skill_lv_max = uniqueSkillSlot.skill.level_max;	// 最大強化レベル
            }

            requireMoney = 0;

            // レベル
            level = srcUnit.level;
            level_max = srcUnit.level_limitbreak_max;

            exp = srcUnit.exp;
            exp_from = srcUnit.exp_from;
            exp_next = srcUnit.exp_to;
        }

        private void AddDestUnitData(int sameTypeBonus, List<UnitData> destList)
        {
            // A null list adds nothing, leaving the base unit's values.
            if (destList == null)
            {
                return;
            }

            // A unit that is both material and of the same item gets both bonus sets added.
            foreach (UnitData unit in destList)
            {
                if (unit == null)
                {
                    continue;
                }

                // 素材キャラか
                if (unit.is_material)
                {
                    add_hp += unit.hp_fusion_add;
                    add_str += unit.str_fusion_add;
                    add_vit += unit.vit_fusion_add;
                    add_agi += unit.agi_fusion_add;
                    add_dex += unit.dex_fusion_add;
                }

                // 同じキャラかどうか
                if (unit.item_id == m_item_id)
                {
                    add_hp += unit.add_hp;
                    add_str += unit.add_str;
                    add_vit += unit.add_vit;
                    add_agi += unit.add_agi;
                    add_dex += unit.add_dex;
                }

                // 経験値
                if (src_unit != null
                    && src_unit.job == unit.job)
                {
                    // Same-job units scale their experience by sameTypeBonus percent: 300 with a
                    // bonus of 150 adds 450, and a bonus of 100 leaves it unchanged. Multiplying
                    // first leaves the integer truncation to the final division.
                    exp += unit.exp_fusion_add * sameTypeBonus / 100;
                }
                else
                {
                    exp += unit.exp_fusion_add;
                }

                // 必要ゴールド
                requireMoney += unit.reinforce_cost;

                // ユニークスキル
                SkillSlotData uniqueSkillSlot = unit.GetUniquePassiveSkillSlot();
                if (uniqueSkillSlot != null && uniqueSkillSlot.skill != null)
                {
                    if (uniqueSkillSlot.skill.skill_id == m_uniqueSkillId	// 同じスキルかどうか
                        || (unit.is_material && unit.rarity >= m_rarity))	// ユニークスキルが素材の場合、自分以上のレアリティかどうか
                    {
                        // Whole skill levels of each qualifying unit add up here and are capped
                        // later in ParamMaxValidate.
                        unique_skill_lv += uniqueSkillSlot.skill.level;
                    }
                }
            }
        }

        private void ParamMaxValidate(UnitData srcUnit, List<UnitData> destList, UnitGrowthData srcGrowth)
        {
            // Runs after all additions, so the clamps see the final totals.
            if (srcUnit == null)
            {
                return;
            }

            // Each bonus is clamped to the base unit's fusion maximum, and its flag marks that
            // some of the added amount is lost.
            if (add_hp > srcUnit.hp_fusion_max)
            {
                add_hp = srcUnit.hp_fusion_max;
                is_over_hp = true;
            }

            if (add_str > srcUnit.str_fusion_max)
            {
                add_str = srcUnit.str_fusion_max;
                is_over_str = true;
            }
            if (add_vit > srcUnit.vit_fusion_max)
            {
                add_vit = srcUnit.vit_fusion_max;
                is_over_vit = true;
            }
            if (add_agi > srcUnit.agi_fusion_max)
            {
                add_agi = srcUnit.agi_fusion_max;
                is_over_agi = true;
            }
            if (add_dex > srcUnit.dex_fusion_max)
            {
                add_dex = srcUnit.dex_fusion_max;
                is_over_dex = true;
            }

            // 強化スキルが最大を超えたら補正
            if (unique_skill_lv > unique_skill_lv_max)
            {
                // Clamped like the stat bonuses, so with no unique skill, where the maximum is 0,
                // any gained levels drop to 0.
                unique_skill_lv = unique_skill_lv_max;
                is_over_unique_skill = true;
            }

            // 経験値の再計算
            if (srcGrowth != null && destList != null)
            {
                // This step only sets a flag; the exp value itself is pulled back to the cap in
                // CalcLevelStatus.
                UnitGrowthTableData table = srcGrowth.GetLevelDataFromExp(exp);
                if (table == null)
                {
                    return;
                }

                // The check applies only when the total reaches the cap level; below it every
                // point of experience counts.
                if (table.level >= level_max)
                {
                    table = srcGrowth.GetLevelDataFromLevel(level_max);
                    if (table == null)
                    {
                        return;
                    }

                    // carryOver is the experience beyond the cap level's start: with a start of
                    // 5000 and exp of 5400 it is 400. Any unit whose raw, unbonused exp_fusion_add
                    // of 300 fits inside that overflow is flagged.
                    int carryOver = exp - table.exp_from;
                    foreach (UnitData unit in destList)
                    {
                        if (unit != null && unit.exp_fusion_add > 0 && unit.exp_fusion_add <= carryOver)
                        {
                            is_over_exp = true;
                            break;
                        }
                    }
                }
            }
        }

        private void CalcLevelStatus(UnitData srcUnit, UnitGrowthData srcGrowth)
        {
            if (srcUnit == null || srcGrowth == null)
            {
                return;
            }

            // Uses the exp total built by AddDestUnitData to find the row it falls in.
            UnitGrowthTableData table = srcGrowth.GetLevelDataFromExp(exp);
            if (table == null)
            {
                return;
            }

            // Levels at or past the cap are pulled back and exp is reset to the cap's start, as
            // ParamMaxValidate counts exp past it as wasted.
            if (table.level >= level_max)
            {
                table = srcGrowth.GetLevelDataFromLevel(level_max);
                if (table == null)
                {
                    return;
                }

                exp = table.exp_from;
            }

            level = table.level;
            exp_from = table.exp_from;
            // At the cap there is no next threshold, so exp_next becomes 0.
            if (level == level_max)
            {
                exp_next = 0;
            }
            else
            {
                exp_next = table.exp_next;
            }

            int lvMin = 1;
            // Stats interpolate over levels 1 to the unit's level_max, not the limit-break cap, so
            // levels beyond it give the maximum values.
            int lvMax = srcUnit.level_max;

            hp = GetLevelStatus(level, lvMin, lvMax, srcUnit.hp_min, srcUnit.hp_max);
            str = GetLevelStatus(level, lvMin, lvMax, srcUnit.str_min, srcUnit.str_max);
            vit = GetLevelStatus(level, lvMin, lvMax, srcUnit.vit_min, srcUnit.vit_max);
            dex = GetLevelStatus(level, lvMin, lvMax, srcUnit.dex_min, srcUnit.dex_max);
            agi = GetLevelStatus(level, lvMin, lvMax, srcUnit.agi_min, srcUnit.agi_max);

            // Clamped fusion bonuses are added on top of the level-based values.
            hp += add_hp;
            str += add_str;
            vit += add_vit;
            dex += add_dex;
            agi += add_agi;
        }

        /// <summary>最小値と最大値から現在のレベル値を取得</summary>
        public static int GetLevelStatus(int level, int lv_min, int lv_max, int param_min, int param_max)
        {
            // Linear interpolation with integer truncation: level 10 over levels 1 to 51 with
            // params 100 to 600 adds 500 * 9 / 50 = 90, giving 190. Equal level bounds avoid a
            // division by zero and return param_min.
            int paramRange = param_max - param_min;
            int addValue = 0;
            if (lv_min == lv_max)
            {
                addValue = 0;
            }
            else if (level >= lv_max)
            {
                addValue = paramRange;
            }
            else
            {
                addValue = paramRange * (level - lv_min) / (lv_max - lv_min);
            }

            return param_min + addValue;
        }

        //==========================================
        #endregion PRIVATE METHODS
        //==========================================

    }
}
