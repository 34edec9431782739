// Stand-in for the framework's CMNUtil: text formatting and time helpers.
using System;

namespace ElveVia
{
	public class CMNUtil
	{
		/// <summary>Now, in seconds since 1970 (UTC).</summary>
		public static int nowTime { get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

		/// <summary>Fills {0}, {1}, ... with the given values.</summary>
		public static string StrFormat( string format, params string[] values )
		{
			if ( format == null )return string.Empty;
			for ( int i = 0; values != null && i < values.Length; i++ )
			{
				format = format.Replace( "{" + i + "}", values[ i ] );
			}
			return format;
		}

		public static string StrDay( int sec )
		{
			return ( sec / 86400 ).ToString();
		}

		public static string StrHour( int sec, bool zeroFill )
		{
			return ( sec / 3600 ).ToString( zeroFill ? "00" : "0" );
		}

		public static string StrMinute( int sec, bool zeroFill )
		{
			return ( sec / 60 ).ToString( zeroFill ? "00" : "0" );
		}

		public static string StrDateMDTimeHM( int unixSec )
		{
			return ToLocal( unixSec ).ToString( "MM/dd HH:mm" );
		}

		public static string StrDateMD_Local( int unixSec )
		{
			return ToLocal( unixSec ).ToString( "MM/dd " );
		}

		public static string StrDateTimeHM_Local( int unixSec )
		{
			return ToLocal( unixSec ).ToString( "HH:mm" );
		}

		static DateTime ToLocal( int unixSec )
		{
			return DateTimeOffset.FromUnixTimeSeconds( unixSec ).LocalDateTime;
		}
	}
}

namespace DWLib
{
	public class CMNUtil : ElveVia.CMNUtil {}
}

// Game code outside both namespaces names CMNUtil bare.
public class CMNUtil : ElveVia.CMNUtil {}
