// Stand-in for the framework's text table: reads data/text.tsv (category, id, text per line).
using System.Collections.Generic;
using System.IO;

namespace ElveVia
{
	public class TextData
	{
		static Dictionary<string, string> s_Table;

		/// <summary>The text of that category and id; an id missing from the table reads as an empty string.</summary>
		public static string GetText( string category, int id )
		{
			if ( s_Table == null )s_Table = Load( Path.Combine( System.AppContext.BaseDirectory, "data", "text.tsv" ) );

			string text;
			return s_Table.TryGetValue( category + "\t" + id, out text ) ? text : string.Empty;
		}

		static Dictionary<string, string> Load( string path )
		{
			Dictionary<string, string> table = new Dictionary<string, string>();
			if ( !File.Exists( path ) )return table;

			foreach ( string line in File.ReadAllLines( path ) )
			{
				string[] cols = line.Split( '\t' );
				if ( cols.Length >= 3 )table[ cols[ 0 ] + "\t" + cols[ 1 ] ] = cols[ 2 ];
			}
			return table;
		}
	}
}

namespace DWLib
{
	public class TextData : ElveVia.TextData {}
}
