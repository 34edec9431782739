using System;
using UnityEngine;

/// <summary>限界突破素材アイテムデータ</summary>
namespace Cosmicball
{
	[Serializable]
	public class LimitBreakItem : ItemData
	{
		//==========================================
		#region PUBLIC MEMBER VARIABLES
		//==========================================
		
		/// <summary>ステータス不明か</summary>
		public bool isUnknown;

		/// <summary>表示順</summary>
		public int order_no;

		//==========================================
		#endregion PUBLIC MEMBER VARIABLES
		//==========================================
		
	}
}

namespace Cosmicball
{
	/// <summary>
	/// ユニット限界突破に必要な素材情報
	/// </summary>
	[Serializable]
	public class UnitLimitBreakMaterialInfo
	{
		/// <summary>
		/// 限界突破素材テーブルID
		/// </summary>
		public int limitbreak_material_id;

		/// <summary>
		/// 必要ゴールド
		/// </summary>
		public int gmoney_cost;

		/// <summary>
		/// 必要素材アイテム情報
		/// </summary>
		public ItemCost[] items;

		/// <summary>
		/// 必要な素材がすべて揃っているかどうか
		/// </summary>
		public bool IsEnoughBreakMaterial
		{
			get
			{
				// No item list means nothing is required.
				if (items == null)
				{
					return true;
				}

				foreach (ItemCost item in items)
				{
					// An item with no resolved master data counts as not enough.
					if (item.itemData == null)
					{
						return false;
					}

					if (item.num > item.itemData.num)
					{
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// 素材アイテム情報
		/// </summary>
		public class ItemCost
		{
			/// <summary>
			/// アイテムID
			/// </summary>
			public int item_id;
			
			/// <summary>
			/// 必要個数
			/// </summary>
			public int num;
			
			/// <summary>
			/// アイテムデータ。(マスタを参照して格納)
			/// </summary>
			public LimitBreakItem itemData;
		}
	}
}
