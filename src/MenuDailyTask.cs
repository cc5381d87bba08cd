/*
 * Drives a five-day reward menu built on NGUI widgets, filled from the shared DailyTaskManager
 * state each time Show runs. Show reads the manager, writes reward amounts, builds either the
 * coloured word of collected letters or a come-back-tomorrow reward, marks each day tab, and then
 * slides everything in. Update refreshes a midnight countdown once per second and, while the menu
 * is shown, starts a glint on whichever transform UpdateLetters or UpdateTabs last chose. The back
 * button and the platform back action share one guard, so the menu cannot be popped while a slide
 * animation is still running.
 */
using UnityEngine;
using System.Collections;

public class MenuDailyTask : IMenu
{
	const float RandomGlintOffset = 20.0f;

	public UISprite GlintSprite;
	public ButtonEventHandler BackButton;
	public ButtonEventHandler MoreGamesButton;
	public UILabel TimeRemainingLabel;
	public UILabel LettersLabel;
	public UISprite ReturnTomorrowRewardSprite;
	public GameObject ReturnTomorrowParentObject;
	public UILabel ReturnTomorrowAmountLabel;
	public UISprite ReturnTomorrowIconSprite;

	int m_PreviousSecond;
	int m_GlintSeconds;
	bool AnimatingMenu;
	Transform m_TargetGlintTransform;
	bool m_ShowingGlint;
	/// <summary>
	/// Counted in countdown ticks rather than frames, so a value of 2 starts one glint on every
	/// second change of the displayed seconds.
	/// </summary>
	int m_SecondsUntilGlint = 2;

	/// <summary>
	/// Tab resting X positions are spaced 120 units apart and centred on TabC at zero.
	/// </summary>
	float TabCX = 0.0f;

	float TabAX = -240.0f;
	float TabBX = -120.0f;
	float TabDX = 120.0f;
	float TabEX = 240.0f;

	[System.Serializable]
	public class RewardTab
	{
		public GameObject ParentObject;
		public UISprite TabBackSprite;
		public UISprite IconSprite;
		public UILabel TabCostLabel;
		public UILabel TabDayLabel;
		public void SetAsComplete(string day) { TabBackSprite.spriteName = "daily-panel3"; TabBackSprite.MakePixelPerfect(); TabDayLabel.text = day; }
		public void SetAsTodayIncomplete() { TabBackSprite.spriteName = "daily-panel2"; TabBackSprite.MakePixelPerfect(); TabDayLabel.text = "TODAY"; }
		public void SetAsIncomplete(string day) { TabBackSprite.spriteName = "daily-panel1"; TabBackSprite.MakePixelPerfect(); TabDayLabel.text = day; }
	}

	public GameObject ButtonParentObject;
	public RewardTab TabA;
	public RewardTab TabB;
	public RewardTab TabC;
	public RewardTab TabD;
	public RewardTab TabE;

	void Start()
	{
		BackButton.onTouchUpInside += BackButtonOnClick;
		MoreGamesButton.onTouchUpInside += OnMoreGamesPressed;
		// Shrinks the glint almost to nothing so it stays invisible until ShowGlint first grows
		// it.
		GlintSprite.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}

	void OnMoreGamesPressed(object sender, System.EventArgs e) { MenuWebBranding.OpenBox10Link(); }

	void Update()
	{
		// The countdown runs to the next local midnight; for example, 1 h 5 m 9 s left is shown as
		// "Time Remaining: 01:05:09".
		System.TimeSpan timeUntilReward = System.DateTime.Today.AddDays(1) - System.DateTime.Now;
		// Comparing only the seconds component limits the label rebuild and the glint counter to
		// one step per second change, not one per frame.
		if (timeUntilReward.Seconds != m_PreviousSecond)
		{
			m_PreviousSecond = timeUntilReward.Seconds;
			string hours = ((timeUntilReward.Hours.ToString().Length == 1) ? "0" : (string.Empty)) + timeUntilReward.Hours;
			string minutes = ((timeUntilReward.Minutes.ToString().Length == 1) ? "0" : (string.Empty)) + timeUntilReward.Minutes;
			string seconds = ((timeUntilReward.Seconds.ToString().Length == 1) ? "0" : (string.Empty)) + timeUntilReward.Seconds;
			TimeRemainingLabel.text = "Time Remaining: " + hours + ":" + minutes + ":" + seconds;
			if (m_ShowingGlint)
			{
				m_GlintSeconds++;
				if (m_GlintSeconds >= m_SecondsUntilGlint) { m_GlintSeconds = 0; StartCoroutine(ShowGlint()); }
			}
		}
	}

	override public void Show()
	{
		base.Show();
		// These manager calls run before any label or tab reads the manager's state.
		DailyTaskManager.Manager.CheckForWordReset();
		DailyTaskManager.Manager.UpdateTimer();
		// Rewards is indexed 0 to 4 here, one entry per tab.
		TabA.TabCostLabel.text = DailyTaskManager.Rewards[0].ToString("N0");
		TabB.TabCostLabel.text = DailyTaskManager.Rewards[1].ToString("N0");
		TabC.TabCostLabel.text = DailyTaskManager.Rewards[2].ToString("N0");
		TabD.TabCostLabel.text = DailyTaskManager.Rewards[3].ToString("N0");
		TabE.TabCostLabel.text = DailyTaskManager.Rewards[4].ToString("N0");
		UpdateLetters();
		// UpdateTabs runs after UpdateLetters, so a tab marked as today replaces the glint target
		// that UpdateLetters may have picked.
		UpdateTabs();
		StartCoroutine(AnimatedShow());
		m_ShowingGlint = true;
		PlayerData.ShowingNewDailyMissionTag = false;
		NGUITools.SetActive(MoreGamesButton.gameObject, false);
		MoreGamesButton.transform.localPosition = new Vector3(105.0f, 70.0f, 0.0f);
		BackButton.transform.localPosition = new Vector3(-229.0f, 70.0f, 0.0f);
	}

	/// <summary>
	/// Clearing the flag stops Update from starting further glints once the menu is hidden.
	/// </summary>
	override public void Hide() { m_ShowingGlint = false; base.Hide(); }

	void ResetAnimationTransforms()
	{
		ButtonParentObject.transform.localPosition = new Vector3(0.0f, -240.0f, 0.0f);
		TabA.ParentObject.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f);
		TabB.ParentObject.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f);
		TabC.ParentObject.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f);
		TabD.ParentObject.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f);
		TabE.ParentObject.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f);
	}

	IEnumerator ShowGlint()
	{
		Vector3 glintScale = new Vector3(29.0f, 61.0f, 1.0f);
		if (GlintSprite == null || m_TargetGlintTransform == null)
			yield break;

		GlintSprite.transform.position = m_TargetGlintTransform.position;
		// The glint is first snapped to the target's world position and then jittered by up to 20
		// local units on each axis, so repeated glints do not land on the same spot.
		GlintSprite.transform.localPosition += new Vector3(Random.Range(-RandomGlintOffset, RandomGlintOffset),
		                                                   Random.Range(-RandomGlintOffset, RandomGlintOffset),
		                                                   0.0f);

		GlintSprite.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		GlintSprite.transform.localRotation = Quaternion.identity;

		TweenScale.Begin(GlintSprite.gameObject, 0.5f, glintScale);

		float rot = 0.0f;
		bool downScale = false;
		// Rotation advances 360 degrees per second, so one glint lasts about a second; at the half
		// turn it starts a half-second shrink back to near zero.
		while (rot < 360)
		{
			rot += (360.0f * Time.deltaTime);
			if (rot >= 180 && !downScale) { downScale = true; TweenScale.Begin(GlintSprite.gameObject, 0.5f, new Vector3(0.01f, 0.01f, 0.01f)); }
			// Clamping keeps the last frame at exactly one full turn.
			if (rot > 360.0f) rot = 360.0f;
			GlintSprite.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, rot);

			yield return new WaitForEndOfFrame();
		}
	}

	void UpdateLetters()
	{
		if (DailyTaskManager.Manager.WordAvailable)
		{
			LettersLabel.gameObject.SetActive(true);
			ReturnTomorrowParentObject.SetActive(false);
			ConstructWord();
		}
		else
		{
			LettersLabel.gameObject.SetActive(false);
			ReturnTomorrowParentObject.SetActive(true);
			int daysCompleted = DailyTaskManager.Manager.GetDaysCompleted();
			// The completed-day count is turned into a Rewards index from 0 to 4: with five days
			// done, the reset setting gives index 0 (Rewards[0], "mission-coin1-big") and
			// otherwise index 4 (Rewards[4], "mission-coin5-big").
			if (DailyTaskManager.RESET_STREAK_ON_COMPLETE) { if (daysCompleted >= 5) daysCompleted = 0; }
			else { if (daysCompleted >= 5) daysCompleted = 4; }
			ReturnTomorrowAmountLabel.text = DailyTaskManager.Rewards[daysCompleted].ToString("N0");
			ReturnTomorrowIconSprite.spriteName = "mission-coin" + (daysCompleted + 1) + "-big";
			ReturnTomorrowIconSprite.MakePixelPerfect();

			// This target is used only if UpdateTabs finds no tab for today.
			m_TargetGlintTransform = ReturnTomorrowRewardSprite.transform;
		}
	}

	void UpdateTabs()
	{
		// Each tab is complete when its index is below daysCompleted; otherwise it is today only
		// when currentDay matches its index. A completed tab whose index equals currentDay is
		// still labelled "TODAY".
		int daysCompleted = DailyTaskManager.Manager.GetDaysCompleted();
		int currentDay = DailyTaskManager.Manager.GetCurrentDayIntoStreak();

		// TabA has no separate future state: when no day is complete it is always marked as today
		// and becomes the glint target.
		if (daysCompleted > 0) { TabA.SetAsComplete(currentDay == 0 ? "TODAY" : "DAY 1"); }
		else { TabA.SetAsTodayIncomplete(); m_TargetGlintTransform = TabA.IconSprite.transform; }

		if (daysCompleted > 1) { TabB.SetAsComplete(currentDay == 1 ? "TODAY" : "DAY 2"); }
		else if (currentDay == 1) { TabB.SetAsTodayIncomplete(); m_TargetGlintTransform = TabB.IconSprite.transform; }
		else { TabB.SetAsIncomplete("DAY 2"); }

		if (daysCompleted > 2) { TabC.SetAsComplete(currentDay == 2 ? "TODAY" : "DAY 3"); }
		else if (currentDay == 2) { TabC.SetAsTodayIncomplete(); m_TargetGlintTransform = TabC.IconSprite.transform; }
		else { TabC.SetAsIncomplete("DAY 3"); }

		if (daysCompleted > 3) { TabD.SetAsComplete(currentDay == 3 ? "TODAY" : "DAY 4"); }
		else if (currentDay == 3) { TabD.SetAsTodayIncomplete(); m_TargetGlintTransform = TabD.IconSprite.transform; }
		else { TabD.SetAsIncomplete("DAY 4"); }

		if (daysCompleted > 4) { TabE.SetAsComplete(currentDay == 4 ? "TODAY" : "DAY 5"); }
		else if (currentDay == 4) { TabE.SetAsTodayIncomplete(); m_TargetGlintTransform = TabE.IconSprite.transform; }
		else { TabE.SetAsIncomplete("DAY 5"); }
	}

	void ConstructWord()
	{
		string word = DailyTaskManager.Manager.GetCurrentWord().ToUpper();
		string wordLabel = string.Empty;
		bool unlocked = false;
		bool locked = false;
		// NGUI colour tags are added only at the first collected letter and at the first missing
		// one; with "APPLE" and 2 letters collected the label becomes "[FFBA00]AP[555555]PLE", and
		// with none collected it becomes "[555555]APPLE".
		for (int i = 0; i < word.Length; i++)
		{
			if (i < DailyTaskManager.Manager.GetNumLettersCollected())
			{
				if (!unlocked) { unlocked = true; wordLabel += "[FFBA00]"; }
			}
			else
			{
				if (!locked) { locked = true; wordLabel += "[555555]"; }
			}
			wordLabel += word[i];
		}
		LettersLabel.text = wordLabel;
	}

	IEnumerator AnimatedShow()
	{
		// The flag stays set until the last tween has had time to finish, which blocks
		// BackButtonOnClick for that whole time.
		AnimatingMenu = true;
		// Tabs start off screen and the buttons start 240 units below their final spot, so each
		// Show slides in from the same place.
		ResetAnimationTransforms();

		// Tabs enter left to right, 0.04 s apart; the buttons move together with the last tab.
		AVUtility.TweenPositionEaseInOut(TabA.ParentObject, TWEEN_POSITION_TIME, new Vector3(TabAX, 0.0f, 0.0f));
		yield return new WaitForSeconds(0.04f);

		AVUtility.TweenPositionEaseInOut(TabB.ParentObject, TWEEN_POSITION_TIME, new Vector3(TabBX, 0.0f, 0.0f));
		yield return new WaitForSeconds(0.04f);

		AVUtility.TweenPositionEaseInOut(TabC.ParentObject, TWEEN_POSITION_TIME, new Vector3(TabCX, 0.0f, 0.0f));
		yield return new WaitForSeconds(0.04f);

		AVUtility.TweenPositionEaseInOut(TabD.ParentObject, TWEEN_POSITION_TIME, new Vector3(TabDX, 0.0f, 0.0f));
		yield return new WaitForSeconds(0.04f);

		AVUtility.TweenPositionEaseInOut(TabE.ParentObject, TWEEN_POSITION_TIME, new Vector3(TabEX, 0.0f, 0.0f));

		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, new Vector3(0.0f, 0.0f, 0.0f));

		yield return new WaitForSeconds(TWEEN_POSITION_TIME);

		AnimatingMenu = false;
	}

	IEnumerator AnimatedHide(System.Action finishAction)
	{
		AnimatingMenu = true;
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, new Vector3(0.0f, -240.0f, 0.0f));

		// Hiding reverses the order used by AnimatedShow: the buttons drop first, then the tabs
		// leave from E back to A.
		AVUtility.TweenPositionEaseInOut(TabE.ParentObject, TWEEN_POSITION_TIME, new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f));
		yield return new WaitForSeconds(0.04f);

		AVUtility.TweenPositionEaseInOut(TabD.ParentObject, TWEEN_POSITION_TIME, new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f));
		yield return new WaitForSeconds(0.04f);

		AVUtility.TweenPositionEaseInOut(TabC.ParentObject, TWEEN_POSITION_TIME, new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f));
		yield return new WaitForSeconds(0.04f);

		AVUtility.TweenPositionEaseInOut(TabB.ParentObject, TWEEN_POSITION_TIME, new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f));
		yield return new WaitForSeconds(0.04f);
		AVUtility.TweenPositionEaseInOut(TabA.ParentObject, TWEEN_POSITION_TIME, new Vector3(NMenuManager.TabXOffscreenOffset, 0.0f, 0.0f));

		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		// finishAction is called only after the final tween time has passed, so the menu is popped
		// once the slide-out is complete.
		finishAction();
		AnimatingMenu = false;
	}

	void BackButtonOnClick(object sender, System.EventArgs e)
	{
		if (!AnimatingMenu)
		{
			AudioManager.PlayMenuBack();
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.PopMenu(); }));
		}
	}

	/// <summary>
	/// The platform back action goes through the same handler and is ignored in the same way while
	/// an animation runs.
	/// </summary>
	override public void OnBackButtonPressed() { BackButtonOnClick(null, null); }

	override public string ToString() { return "Daily Task"; }
}
