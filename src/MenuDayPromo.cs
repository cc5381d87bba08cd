/*
 * The 12 days of Christmas screen.
 */
public class MenuDayPromo : IMenu
{
	public DayPromoData dayPromoData;
	public int promoDays = 12;
	public UILabel daysRemainingLabelMainMenu;
}
