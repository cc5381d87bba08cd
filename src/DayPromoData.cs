/*
 * The saved progress of a day-by-day promotion: days collected and the last day collected.
 */
using System;
using UnityEngine;

[Serializable]
public class DayPromoData
{
	public int NumberDaysCompleted;

	string m_LastDay;

	public void LoadData()
	{
		NumberDaysCompleted = PlayerPrefs.GetInt("DayPromoDaysCompleted", 0);
		m_LastDay = PlayerPrefs.GetString("DayPromoLastDay", string.Empty);
	}

	public bool CheckNumberOfDaysCompleted()
	{
		return m_LastDay != DateTime.Today.ToString("yyyyMMdd");
	}
}
