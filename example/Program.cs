using System;

// The host's part: each case builds one screen, runs frames, taps and prints what it shows.
public static class Program
{
	public static int Main( string[] args )
	{
		switch( args.Length > 0 ? args[0] : "" )
		{
			case "confirm": return ConfirmCase.Run( args );
			case "moneymatch": return MoneyMatchCase.Run( args );
			case "gacha": return GachaCase.Run( args );
			case "formation": return FormationCase.Run( args );
			case "components": return ComponentsCase.Run( args );
			case "mapdrag": return MapDragCase.Run( args );
			case "debug": return DebugCase.Run( args );
			case "battle": return BattleCase.Run( args );
			case "looseball": return LooseBallCase.Run( args );
			default:
				Console.WriteLine( "usage: dotnet run --project example -- <case> [args]" );
				return 1;
		}
	}
}
