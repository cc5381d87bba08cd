/*
 * The event of the day, picked by the weekday, and its popup presented once a day.
 */
using System;
using UnityEngine;

public class AGDailyEvents : MonoBehaviour
{
	public static bool IsProductionCode = true;

	public static AGDailyEvents Instance;

	public AGDailyEventPopup Popup;

	public static AGEventType TodaysEvent
	{
		get { return (AGEventType)((int)DateTime.Today.DayOfWeek % Enum.GetValues(typeof(AGEventType)).Length); }
	}

	void Awake()
	{
		Instance = this;
	}

	public AGDailyEventPopup GetPopupWindow()
	{
		return Popup;
	}

	public void DisplayDailyEvent()
	{
		string today = DateTime.Today.ToString("yyyyMMdd");
		if (PlayerPrefs.GetString("DailyEventShown", string.Empty) != today)
		{
			PlayerPrefs.SetString("DailyEventShown", today);
			PlayerPrefs.Save();
			Popup.Present();
		}
	}
}
