/// <summary>
/// Declares the delegate signatures used for events across the game: animation completion, button
/// clicks, holds and releases, message-box responses, ad data and images, login, failed purchases,
/// scores, touch phases, swipes, GUI buttons and yes/no dialogs. Most follow the sender and
/// EventArgs pattern, while the Custom button variants pass only an integer button id.
/// </summary>
public delegate void AnimationCompleted(object sender, System.EventArgs e);
public delegate void BtnEventHandle(object sender, System.EventArgs e);

public delegate void ButtonHandlerClick(object sender, System.EventArgs e);
public delegate void ButtonHandlerClickCustom(int newButtonID);
public delegate void ButtonHandlerHolding(object sender, System.EventArgs e);
public delegate void ButtonHandlerRelease(object sender, System.EventArgs e);
public delegate void ButtonHandlerReleaseCustom(int newButtonID);
public delegate void ButtonHandlerReleaseNotHit(object sender, System.EventArgs e);
public delegate void ButtonHandlerReleaseNotHit2(object sender, System.EventArgs e);

/// <summary>
/// Receives the AVMsgBoxResponse member chosen in a message box.
/// </summary>
public delegate void AVMsgBoxHandler(AVMsgBoxResponse response);

public delegate void EventAdData();
public delegate void EventAdImage(string slotId);

public delegate void LoggedInEvent();

public delegate void PurchaseFailedHandler(AVInAppID id);

public delegate void ScoresEvent();

public delegate void TouchBeginEventHandler(object sender, UnityEngine.Touch t);

public delegate void TouchEndedEventHandler(object sender, UnityEngine.Touch t);

public delegate void TouchMovedEventHandler(object sender, UnityEngine.Touch t);

public delegate void TouchSwipeEventHandler(object sender, InputManager.Swipe s);

public delegate void GUIButtonFunction();
public delegate void YesNoDialogFunction(bool yes);
