/*
 * The popup naming the event of the day.
 */
public class AGDailyEventPopup : IMenu
{
	public UILabel EventLabel;

	public void Present()
	{
		EventLabel.text = AGDailyEvents.TodaysEvent.ToString();
		NMenuManager.Manager.PushMenu(this);
	}
}
