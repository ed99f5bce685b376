/// <summary>
/// Which menu is showing; NONE until the main menu first appears.
/// </summary>
public static class MenuManager
{
	public enum MenuState { NONE, MAIN_MENU, PLAYER_POSTCUSTOM_MENU }
	public enum SubMenuState { NONE, MAIN_MENU }

	public static MenuState state = MenuState.NONE;
	public static SubMenuState subState = SubMenuState.NONE;
}
