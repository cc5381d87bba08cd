/*
 * A word a day whose letters are collected in runs; five completed days in a row make a streak.
 * Progress is kept in PlayerPrefs.
 */
using System;
using UnityEngine;

public class DailyTaskManager
{
	/// <summary>
	/// Five rewards, one for each day of a five-day streak.
	/// </summary>
	public static int[] Rewards = { 100, 250, 500, 1000, 2500 };
	public const bool RESET_STREAK_ON_COMPLETE = true;

	/// <summary>
	/// The day's word is picked by day of year modulo 7, so the words cycle in order.
	/// </summary>
	static readonly string[] Words = { "apple", "tiger", "bread", "candy", "piano", "robot", "lemon" };

	static DailyTaskManager m_Manager;
	public static DailyTaskManager Manager
	{
		get
		{
			if (m_Manager == null)
				m_Manager = new DailyTaskManager();
			return m_Manager;
		}
	}

	/// <summary>
	/// Year*10000 + Month*100 + Day keeps later days larger, even across a year boundary: a 31
	/// December gives ...1231, and the next day (year + 1)*10000 + 101 is larger.
	/// </summary>
	static int DayNumber(DateTime date) { return date.Year * 10000 + date.Month * 100 + date.Day; }

	/// <summary>
	/// With no word stored the word is empty, so 0 &lt; 0 is false and no word is available.
	/// </summary>
	public bool WordAvailable { get { return GetNumLettersCollected() < GetCurrentWord().Length; } }

	public void CheckForWordReset()
	{
		string nextReset = PlayerPrefs.GetString("DailyTaskNextReset", string.Empty);
		// Nothing happens until the stored reset time in ticks has passed; with no time stored,
		// the word resets at once.
		if (nextReset != string.Empty && DateTime.Now.Ticks < long.Parse(nextReset))
			return;

		DateTime today = DateTime.Today;
		PlayerPrefs.SetString("DailyTaskWord", Words[today.DayOfYear % Words.Length]);
		PlayerPrefs.SetInt("DailyTaskLetters", 0);
		int days = GetDaysCompleted();
		// The streak is cleared when the last completed day is earlier than yesterday, or when
		// five days are already completed.
		if (PlayerPrefs.GetInt("DailyTaskLastCompletedDay", 0) < DayNumber(today.AddDays(-1)) || (RESET_STREAK_ON_COMPLETE && days >= 5))
			days = 0;
		PlayerPrefs.SetInt("DailyTaskDaysCompleted", days);
		// The next reset is set to the coming local midnight.
		UpdateTimer();
	}

	public void UpdateTimer()
	{
		PlayerPrefs.SetString("DailyTaskNextReset", DateTime.Today.AddDays(1).Ticks.ToString());
	}

	public int GetDaysCompleted() { return PlayerPrefs.GetInt("DailyTaskDaysCompleted", 0); }

	/// <summary>
	/// Once the day's word is finished, that day is already counted, so one is taken off: three
	/// days completed with the word finished gives 2.
	/// </summary>
	public int GetCurrentDayIntoStreak() { return WordAvailable ? GetDaysCompleted() : GetDaysCompleted() - 1; }

	public string GetCurrentWord() { return PlayerPrefs.GetString("DailyTaskWord", string.Empty); }

	public int GetNumLettersCollected() { return PlayerPrefs.GetInt("DailyTaskLetters", 0); }
}
