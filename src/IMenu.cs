/*
 * Base of every menu panel: shown and hidden by NMenuManager's menu stack.
 */
using UnityEngine;

public class IMenu : MonoBehaviour
{
	/// <summary>
	/// Also the wait used by NMenuManager.AnimateHideMissionTabs.
	/// </summary>
	public const float TWEEN_POSITION_TIME = 0.3f;

	protected bool m_Animating;

	public virtual void Show()
	{
		// NMenuManager checks activeSelf to tell whether a menu is showing, so overrides should
		// keep the active state in step.
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	public virtual void OnBackButtonPressed()
	{
		// The default back action pops the top of the stack, which is expected to be this menu.
		NMenuManager.Manager.PopMenu();
	}

	public virtual void OnDebugUpdate()
	{
	}

	protected bool IsPanelShowing()
	{
		return NMenuManager.Manager.TopMenu == this;
	}

	protected void BetterBannerAdjustment(float uiRatio, GameObject buttonParent)
	{
		Vector3 pos = buttonParent.transform.localPosition;
		// Keeps x and z and sets y to 50 times uiRatio: a ratio of 2 gives 100.
		buttonParent.transform.localPosition = new Vector3(pos.x, 50f * uiRatio, pos.z);
	}
}
