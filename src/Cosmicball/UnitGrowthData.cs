/*
 * Per-growth-id level table for units, with lookups of the row matching an experience total or an
 * exact level; both lookups walk data in array order and skip null rows.
 */
#region Header


namespace Cosmicball
{
	/// <summary>
	/// ユニットに関する成長テーブルデータ
	/// </summary>
	[System.Serializable]
	public class UnitGrowthTableData
	{
		/// <summary>
		/// レベル
		/// </summary>
		public int level;

		/// <summary>
		/// 現在のレベルの開始経験値
		/// </summary>
		public int exp_from;

		/// <summary>
		/// 次のレベルで必要な経験値
		/// </summary>
		public int exp_next;
	}

	/// <summary>
	/// ユニットに関する成長テーブルデータ
	/// </summary>
	[System.Serializable]
	public class UnitGrowthData
	{
		public int growth_id;

		public UnitGrowthTableData[] data;

		public UnitGrowthTableData GetLevelDataFromExp(int exp)
		{
			UnitGrowthTableData ret = null;
			foreach (UnitGrowthTableData row in data)
			{
				if (row == null)
					continue;

				ret = row;
				// Stops at the first row whose exp_next exceeds exp: with exp_next values of 100
				// and 250, exp 120 returns the second row, and exp beyond every row returns the
				// last non-null row.
				if (exp < row.exp_next)
				{
					break;
				}
			}

			return ret;
		}

		public UnitGrowthTableData GetLevelDataFromLevel(int level)
		{
			foreach (UnitGrowthTableData row in data)
			{
				if (row == null)
					continue;

				if (row.level == level)
					return row;
			}

			return null;
		}
	}
}
#endregion Header
