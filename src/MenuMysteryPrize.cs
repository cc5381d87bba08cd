/*
 * The mystery prize popup and the main menu button that opens it.
 */
public class MenuMysteryPrize : IMenu
{
	public ButtonEventHandler openPopup;
}
