/*
 * Builds a team automatically from the units that are not already in a team and not marked as
 * material. AutoFormation clears the team and picks one unit per slot from a list sorted by one of
 * four patterns chosen in rotation. Each pick is limited to the cost left after reserving the
 * cheapest possible cost for every slot still to fill, and no two picked units share a character.
 * The chosen units then go into random slots at partly random positions. The rotation counter is
 * the only state kept between calls.
 */
using System.Collections.Generic;

namespace Cosmicball{

    /// <summary>チーム自動編成</summary>
    public class TeamAutoEditFormationCalculator
    {
        private struct RandomArrayIndex
        {
            public int idx;
            public int param;
        }

        /// <summary>
        /// Advanced once per AutoFormation call, so consecutive calls on the same instance cycle
        /// through the cost, rarity, average-cost and unit id sort patterns.
        /// </summary>
        private int m_auto_cnt = 0;

        /// <summary>ユニットを自動配置する</summary>
        public void AutoFormation(TeamData team, Dictionary<int, UnitData> dictUnit)
        {
            if (team != null)
            {
                team.ReleaseAllUnit();
            }
            List<UnitData> targetMembers = new List<UnitData>();

            List<UnitData> availableUnitList = GetAvailableUnitList(dictUnit);
            // Computed before the sort below from the same list, but GetMinimumCost sorts its own
            // copy, so the result does not depend on the pattern chosen.
            int[] minimumCost = GetMinimumCost(availableUnitList);

            // ソートパターンをかえる
            switch (m_auto_cnt % 4)
            {
                // Pattern 0 puts the highest cost first, breaking ties by higher rarity, then
                // level, then fusion HP bonus.
                case 0:
                    availableUnitList.Sort(CompareUnitSortPatternCost);
                    break;
                case 1:
                    availableUnitList.Sort(CompareUnitSortPatternRarity);
                    break;
                case 2:
                    // Unlike the other cases, this replaces the list with a new one built from the
                    // sorted original.
                    availableUnitList = SortUnitForAverageCostTeam(availableUnitList, team);
                    break;
                case 3:
                    availableUnitList.Sort(CompareUnitSortPatternNew);
                    break;
            }

            int leftCost = team.limitCost;
            for (int cnt=0; cnt<TeamData.SLOT_NUM; cnt++)
            {
                // Each slot may use the remaining cost minus the minimum cost still needed for the
                // later slots, so an expensive early pick cannot leave later slots unaffordable.
                int currentMaxCost = GetMaxCostInTeam(leftCost, cnt, minimumCost);
                UnitData data = GetUnitDataUnderCost(availableUnitList, targetMembers, currentMaxCost);
                // When nothing fits, the slot is left out and the team ends up with fewer members
                // than SLOT_NUM.
                if (data != null)
                {
                    targetMembers.Add(data);
                    leftCost -= data.cost;
                }
            }

            // ユニットのポジション決定
            PositioningUnit(team, targetMembers);

            team.FormatSlotOrder();

            m_auto_cnt++;
        }

        /// <summary>チーム上限コストから、実際に差しこむユニットのコストの上限を取得</summary>
        private int GetMaxCostInTeam(int leftCost, int teamIdx, int[] minArray)
        {
            int sumOfCost = 0;
            // Sums the first SLOT_NUM - (teamIdx + 1) minimum costs: with three slots left after
            // this one and minima of 2, 3 and 4, a leftCost of 30 allows up to 21.
            for (int cnt = 0; cnt < TeamData.SLOT_NUM - (teamIdx + 1); cnt++)
            {
                sumOfCost += minArray[cnt];
            }

            return leftCost - sumOfCost;
        }

        /// <summary>最大限指定コストを満たすようなユニットを取得</summary>
        private UnitData GetUnitDataUnderCost(List<UnitData> availableList, List<UnitData> teamMember, int cost)
        {
            // Returns the first fitting unit in list order, so the caller's sort decides which
            // unit is preferred; units whose character is already in the team are skipped.
            foreach (UnitData unit in availableList)
            {
                if (unit.cost > cost)
                {
                    continue;
                }

                if (IsContainUnit(teamMember, unit))
                {
                    continue;
                }

                return unit;
            }

            return null;
        }

        /// <summary>ユニットリストに指定ユニットが含まれているかどうか</summary>
        private bool IsContainUnit(List<UnitData> list, UnitData src)
        {
            // Matches by reference or by character_id, so two separate units of one character
            // count as the same.
            foreach (UnitData unit in list)
            {
                // 参照が一致
                if (unit == src)
                {
                    return true;
                }

                if (unit != null && src != null)
                {
                    // キャラIDが一致
                    if (unit.character_id == src.character_id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>チームに入れられる最低限のコストを配列で取得する</summary>
        private int[] GetMinimumCost(List<UnitData> availableList)
        {
            int[] minimumCost = new int[TeamData.SLOT_NUM];
            List<UnitData> unitsByCost = new List<UnitData>(availableList);

            // Ascending by cost, so the loop takes the cheapest unit of each distinct character.
            unitsByCost.Sort((UnitData u1, UnitData u2) => {
                return u1.cost - u2.cost;
            }
            );

            List<UnitData> teamList = new List<UnitData>();
            int cnt = 0;

            for (int unitIdx = 0; unitIdx < unitsByCost.Count; unitIdx++)
            {
                if (IsContainUnit(teamList, unitsByCost[unitIdx]))
                {
                    continue;
                }

                // Costs 3 and 3 for one character, then 4 and 5 for two other characters, give
                // minima of 3, 4 and 5; entries beyond the number of distinct characters stay 0.
                minimumCost[cnt] = unitsByCost[unitIdx].cost;
                teamList.Add(unitsByCost[unitIdx]);

                if (++cnt >= TeamData.SLOT_NUM)
                {
                    break;
                }
            }

            return minimumCost;
        }

        /// <summary>平均コストが大きくなるようにユニットをソートする</summary>
        private List<UnitData> SortUnitForAverageCostTeam(List<UnitData> availableUnitList, TeamData team)
        { 
            // Starts from the cost-descending order of pattern 0, which is also the result when
            // team is null.
            availableUnitList.Sort(CompareUnitSortPatternCost);
            if (team == null)
            {
                return availableUnitList;
            }

            // コストの平均値を出す
            int costAverage = team.limitCost / TeamData.SLOT_NUM;
            List<UnitData> sorted = new List<UnitData>(availableUnitList.Count);

            // 平均以上のコストのものを集める
            foreach (UnitData unit in availableUnitList)
            {
                // Units whose cost is at least the truncated per-slot average come first,
                // reordered cheapest first by CompareUnitSortForAverageCost. The rest follow in
                // their earlier descending cost order.
                if (unit.cost >= costAverage)
                {
                    sorted.Add(unit);
                }
            }

            // 平均以上のものをコストの低い順に並べる
            sorted.Sort(CompareUnitSortForAverageCost);

            // 平均未満のものを後ろにつけて終了
            foreach (UnitData unit in availableUnitList)
            {
                if (unit.cost < costAverage)
                {
                    sorted.Add(unit);
                }
            }

            return sorted;
        }

        /// <summary>ユニットのポジションを決める</summary>
        private void PositioningUnit(TeamData team, List<UnitData> members)
        {
            // Six base positions: the first three are replaced below and the last three keep 11,
            // 12 and 13.
            int[] targetPosition = new int[] { 1, 2, 3, 11, 12, 13 };
            int[] shuffledPositions = GetRandomIntArray(9);

            // 3つランダムに移動
            for (int cnt = 0; cnt < 3; cnt++)
            {
                // A shuffle of 0 to 8 gives three distinct positions between 1 and 9.
                targetPosition[cnt] = shuffledPositions[cnt] + 1;
            }

            // ユニットそのものの位置をランダムにする
            int[] memberMove = GetRandomIntArray(TeamData.SLOT_NUM);
            for (int slot = 0; slot < TeamData.SLOT_NUM; slot++)
            {
                int randomIdx = memberMove[slot];
                if (members.Count > randomIdx)
                {
                    team.SetUnit(members[randomIdx], slot, targetPosition[slot]);
                }
            }
        }

        /// <summary>
        /// Order follows the dictionary's enumeration; AutoFormation re-sorts the list afterwards.
        /// </summary>
        private List<UnitData> GetAvailableUnitList(Dictionary<int, UnitData> dictUnit)
        {
            List<UnitData> list = new List<UnitData>();
            foreach (UnitData unit in dictUnit.Values)
            {
                if (unit == null)
                {
                    continue;
                }

                // チームにつけられているキャラは除く
                if (unit.team_id > 0)
                {
                    continue;
                }

                // スキル昇華素材は除外
                if (unit.is_material)
                {
                    continue;
                }

                list.Add(unit);
            }

            return list;
        }

        private static int CompareUnitSortPatternCost(UnitData u1, UnitData u2)
        {
            int val = 0;

            val = CompareUnitCost(u1, u2);
            if (val != 0)
                return val;

            val = CompareUnitRarity(u1, u2);
            if (val != 0)
                return val;

            val = CompareUnitLevel(u1, u2);
            if (val != 0)
                return val;

            val = CompareUnitHpAdd(u1, u2);
            return val;
        }

        private static int CompareUnitSortPatternRarity(UnitData u1, UnitData u2)
        {
            int val = 0;
            val = CompareUnitRarity(u1, u2);
            if (val != 0)
                return val;

            val = CompareUnitCost(u1, u2);
            if (val != 0)
                return val;

            val = CompareUnitLevel(u1, u2);
            if (val != 0)
                return val;

            val = CompareUnitHpAdd(u1, u2);
            return val;
        }

        /// <summary>
        /// Higher unit_id first.
        /// </summary>
        private static int CompareUnitSortPatternNew(UnitData u1, UnitData u2)
        {
            return u2.unit_id - u1.unit_id;
        }

        /// <summary>
        /// Same keys as pattern 0, but with cost ascending because the descending cost result is
        /// negated.
        /// </summary>
        private static int CompareUnitSortForAverageCost(UnitData u1, UnitData u2)
        {
            int val = 0;

            val = CompareUnitCost(u1, u2);
            if (val != 0)
                return -val;

            val = CompareUnitRarity(u1, u2);
            if (val != 0)
                return val;

            val = CompareUnitLevel(u1, u2);
            if (val != 0)
                return val;

            val = CompareUnitHpAdd(u1, u2);
            return val;
        }

        private static int CompareUnitRarity(UnitData u1, UnitData u2)
        {
            return u2.rarity - u1.rarity;   // レアリティは降順
        }

        private static int CompareUnitLevel(UnitData u1, UnitData u2)
        {
            return u2.level - u1.level;     // レベルは降順
        }

        /// <summary>
        /// Larger cost sorts first, like the rarity, level and HP bonus comparers.
        /// </summary>
        private static int CompareUnitCost(UnitData u1, UnitData u2)
        {
            return u2.cost - u1.cost;
        }

        private static int CompareUnitHpAdd (UnitData u1, UnitData u2)
        {
            return u2.hp_fusion_add - u1.hp_fusion_add;
        }
        /// <summary>
        /// Returns a random permutation of 0 to length - 1 by pairing each index with a random key
        /// from UnityEngine.Random.Range(0, 999999) and sorting on the keys. Equal keys still keep
        /// every index exactly once.
        /// </summary>
        private static int[] GetRandomIntArray(int length) {
            int[] shuffled = new int[length];
            List<RandomArrayIndex> entries = new List<RandomArrayIndex>(length);
            for( int cnt = 0; cnt < length; cnt++ ) {
                RandomArrayIndex entry;
                entry.idx = cnt;
                entry.param = UnityEngine.Random.Range( 0, 999999 );
                entries.Add(entry);
            }
            // Keys lie between 0 and 999998, so the subtraction cannot overflow.
            entries.Sort( (RandomArrayIndex p1, RandomArrayIndex p2)=>{ return p1.param - p2.param;} );
            for( int cnt = 0; cnt < length; cnt++ ) {
                shuffled[cnt] = entries[cnt].idx;
            }
            return shuffled;
        }

    }
}
