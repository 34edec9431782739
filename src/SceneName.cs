/// <summary>
/// Holds string constants whose identifiers match their values exactly; every value except Title
/// and EtcMenu also equals a PrefabName constant, and as const fields they compile into each place
/// that uses them.
/// </summary>
public static class SceneName
{
    public const string Title = "Title";

    public const string Startup = "Startup";

    public const string Home = "Home";

    public const string SingleMode = "SingleMode";

    public const string Battle = "Battle";

    public const string ClubHouse = "ClubHouse";

    public const string Colosseum = "Colosseum";

    public const string Gacha = "Gacha";

    public const string GachaMovie = "GachaMovie";

    public const string Shop = "Shop";

    public const string Result = "Result";

    public const string Friend = "Friend";

    public const string Training = "Training";

    public const string EtcMenu = "EtcMenu";

}
