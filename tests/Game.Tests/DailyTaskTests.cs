/*
 * Checks the daily task menu for several saved streaks: its countdown, tab costs and day labels,
 * the word label and the return-tomorrow reward. The constructor gives each test a reset engine
 * with a later launch's prefs, and a test writes its own prefs before GameScene.Load so the scene
 * starts with them.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DailyTaskTests
{
	MenuDailyTask Daily { get { return GameScene.Menus.DailyTaskMenu; } }

	public DailyTaskTests()
	{
		GameScene.Reset();
		GameScene.Later();
	}

	static int DayNumber(int daysAgo)
	{
		DateTime d = DateTime.Today.AddDays(-daysAgo);
		// Gives the day as a number with month and day in the last four digits, e.g. month 3, day
		// 7 gives year * 10000 + 307.
		return d.Year * 10000 + d.Month * 100 + d.Day;
	}

	[Fact]
	public void ShowsCountdownRewardsWordAndBack()
	{
		GameScene.Load();
		string shown = Program.Run("tap btn_DailyTask");
		Assert.Equal("DailyTaskMenu", GameScene.Top);

		Match m = Regex.Match(Daily.TimeRemainingLabel.text, @"^Time Remaining: (\d\d):(\d\d):(\d\d)$");
		Assert.True(m.Success);
		TimeSpan left = TimeSpan.Parse(m.Groups[1].Value + ":" + m.Groups[2].Value + ":" + m.Groups[3].Value);
		// The label was written before this check and holds whole seconds, so it must match the
		// time left to midnight only within -1 to 3 seconds.
		Assert.InRange((DateTime.Today.AddDays(1) - DateTime.Now - left).TotalSeconds, -1, 3);

		Assert.Equal("100|250|500|1,000|2,500", string.Join("|", Daily.TabA.TabCostLabel.text, Daily.TabB.TabCostLabel.text,
			Daily.TabC.TabCostLabel.text, Daily.TabD.TabCostLabel.text, Daily.TabE.TabCostLabel.text));
		Assert.Contains("label LettersLabel: [555555]" + DailyTaskManager.Manager.GetCurrentWord().ToUpper(), shown);
		Assert.Equal("TODAY", Daily.TabA.TabDayLabel.text);

		Program.Run("back");
		Assert.Equal("MainMenu", GameScene.Top);
	}

	[Theory]
	[InlineData(2, 2, 1, false, "DAY 1|DAY 2|TODAY|DAY 4|DAY 5", "33211", "[FFBA00]TI[555555]GER", null)]
	[InlineData(3, 5, 0, false, "DAY 1|DAY 2|TODAY|DAY 4|DAY 5", "33311", null, "1,000 mission-coin4-big")]
	[InlineData(5, 5, 0, false, "DAY 1|DAY 2|DAY 3|DAY 4|TODAY", "33333", null, "100 mission-coin1-big")]
	[InlineData(3, 5, 1, true, "DAY 1|DAY 2|DAY 3|TODAY|DAY 5", "33321", "[555555]{0}", null)]
	[InlineData(5, 5, 1, true, "TODAY|DAY 2|DAY 3|DAY 4|DAY 5", "21111", "[555555]{0}", null)]
	[InlineData(3, 5, 2, true, "TODAY|DAY 2|DAY 3|DAY 4|DAY 5", "21111", "[555555]{0}", null)]
	public void TabsFollowStreak(int days, int letters, int lastDoneDaysAgo, bool newDay, string tabs, string panels, string word, string reward)
	{
		PlayerPrefs.SetString("DailyTaskWord", "tiger");
		PlayerPrefs.SetInt("DailyTaskLetters", letters);
		PlayerPrefs.SetInt("DailyTaskDaysCompleted", days);
		PlayerPrefs.SetInt("DailyTaskLastCompletedDay", DayNumber(lastDoneDaysAgo));
		// Today's midnight has already passed, so newDay makes a reset due at load; otherwise the
		// reset waits until tomorrow's midnight.
		PlayerPrefs.SetString("DailyTaskNextReset", DateTime.Today.AddDays(newDay ? 0 : 1).Ticks.ToString());
		GameScene.Load();
		Program.Run("tap btn_DailyTask");

		MenuDailyTask.RewardTab[] all = { Daily.TabA, Daily.TabB, Daily.TabC, Daily.TabD, Daily.TabE };
		Assert.Equal(tabs, string.Join("|", Array.ConvertAll(all, t => t.TabDayLabel.text)));
		// Keeps each tab's sprite name after its first 11 characters, which is one character per
		// tab in the expected strings.
		Assert.Equal(panels, string.Concat(Array.ConvertAll(all, t => t.TabBackSprite.spriteName.Substring(11))));
		Assert.Equal(word != null, GameScene.Shown(Daily.LettersLabel));
		// Each row sets exactly one of word and reward, so either the word label or the
		// return-tomorrow panel is shown.
		Assert.Equal(reward != null, Daily.ReturnTomorrowParentObject.activeSelf);
		if (word != null)
			Assert.Equal(string.Format(word, DailyTaskManager.Manager.GetCurrentWord().ToUpper()), Daily.LettersLabel.text);
		else
			Assert.Equal(reward, Daily.ReturnTomorrowAmountLabel.text + " " + Daily.ReturnTomorrowIconSprite.spriteName);
	}
}
