/*
 * Runs the pause screen. Show sets the game state to Pause, fills the labels with this run's
 * score, distance and coins, hides the achievements button, may bring up the consent form, and
 * logs an analytics event. Resuming, by button or back key, pops the menu and starts a resume
 * countdown. The main-menu button asks for confirmation and then ends the run.
 */
using System;
using UnityEngine;

public class MenuPause : IMenu
{
	public ButtonEventHandler ResumeButton;
	public ButtonEventHandler MainMenuButton;
	public ButtonEventHandler AchievementsButton;
	
	public UILabel ScoreLabel;
	public UILabel DistanceLabel;
	public UILabel CoinsLabel;
	
	
	private GamePlayer m_PlayerObject = null;
	
	// Use this for initialization
	void Start ()
	{
		ResumeButton.GetComponent<ButtonEventHandler>().onTouchUpInside += BackButtonOnClick;
		MainMenuButton.GetComponent<ButtonEventHandler>().onTouchUpInside+= MainMenuButtonOnClick;
		AchievementsButton.onTouchUpInside += OnAchButtonPress;
		
		m_PlayerObject = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;
	}
	
	void OnAchButtonPress (object sender, System.EventArgs e)
	{
		NMenuManager.Manager.DisplayAchievementsMenu();
	}
	
	public override void Show()
	{
		base.Show ();
		GameData.GameState = GameState.Pause;
		
		// "N0" gives whole numbers with group separators, e.g. 12345 becomes "12,345" in an
		// English culture.
		ScoreLabel.text = GameData.ScoreThisRun.ToString("N0");
		DistanceLabel.text = GameData.DistanceThisRun.ToString("N0");
		CoinsLabel.text = GameData.CoinsCollectedOnRun.ToString("N0");

		NGUITools.SetActive(AchievementsButton.gameObject, false);
		
		if (!NMenuManager.Manager.GetConsentForm().hasPickedConsent)
		{
			NMenuManager.Manager.DisplayConsentForm();
		}
		
		Flurry.TrackEvent("PauseScreenShow");
	}
	
	void MainMenuButtonOnClick(object sender, System.EventArgs e)
	{
		AVMsgBox.Show("Main Menu", "Are you sure you want to go back to the menu?", AVMsgBoxType.YES_NO, delegate(AVMsgBoxResponse response) {
			
				// Any response other than YES leaves the pause screen open.
				if (response == AVMsgBoxResponse.YES)
				{
					NMenuManager.Manager.PopMenu();
					NMenuManager.Manager.DisplayMainMenu();
					m_PlayerObject.KillPlayer(true);
					NMenuManager.Manager.EndGame();
					
					Flurry.TrackEvent("PauseEndGame");
				}
			});
	}
	
	void BackButtonOnClick(object sender, System.EventArgs e)
	{
		// While missions animate, resuming is ignored for both the button and the back key.
		if(!NMenuManager.Manager.MissionsAnimating)
		{
			NMenuManager.Manager.PopMenu();
			NMenuManager.Manager.SetPlayResumeCountdown();
			AudioManager.PlayMenuForward();
		}
	}
	
	public override void OnBackButtonPressed()
	{
		// Passing nulls is fine because the handler never reads its arguments.
		BackButtonOnClick(null, null);
	}
	
	public override string ToString ()
	{
		return "Pause";
	}
}
