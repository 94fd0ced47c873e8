/// <summary>
/// Selectable themes; the chosen one is kept in Game.currentTheme.
/// </summary>
public enum Themes
{
	Theme1,
	Theme2
}
