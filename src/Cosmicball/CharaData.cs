/*
 * Serializable character record that extends ItemData with profile numbers, a home name and battle
 * comment strings. Its accessors turn the sex and race codes into text from the "Param" table by
 * adding the code to a fixed base id: sex 0 uses offset 2 and any other sex uses sex minus 1.
 * HomeName returns the stored homeName without any lookup.
 */
#region Header

using System;
using UnityEngine;

namespace Cosmicball
{
	[Serializable]
	public class CharaData : ItemData
	{

		#region Member

		public int				character_id;
		public int				sex;
		public int				age;					// 年齢
		public int				home;					// 出身地
		public string			homeName;
		public int				race;					// 種族
		public int				height;					// 身長
		public int				weight;					// 体重
		public string			author;
		public int 				hero_group_id;
		public string 			hero_group_name;
		public string			battle_start_comment;
		public string			battle_win_comment;

		#endregion Member

		/////////////////////////////////////////////////////////////////////////

		#region Accessor

		public	string			SexName															{ get { return ( DWLib.TextData.GetText( "Param", 300700 + ( sex != 0 ? sex - 1: 2 ) ) ); }}
		public	string			HomeName														{ get { return( homeName ); }}
		/// <summary>
		/// Race 4 reads text id 300604 here and 300654 for the sprite name.
		/// </summary>
		public	string			RaceName														{ get { return ( DWLib.TextData.GetText( "Param", 300600 + race ) ); }}
		public	string			RaceSpriteName													{ get { return ( DWLib.TextData.GetText( "Param", 300650 + race ) ); }}

		#endregion Accessor


	}
}
#endregion Class
