using ElveVia;

/// <summary>
/// The game's window base: the framework's window with what the game's screens share.
/// </summary>
public class AppWindowBase : WindowBase
{
}
