using System;

// The host's part: each case builds one screen, runs frames, taps and prints what it shows.
public static class Program
{
	public static int Main( string[] args )
	{
		switch( args.Length > 0 ? args[0] : "" )
		{
			default:
				Console.WriteLine( "usage: dotnet run --project example -- <case> [args]" );
				return 1;
		}
	}
}
