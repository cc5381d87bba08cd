/*
 * Turns touches from the first finger into swipe, tap and double-tap results, and raises events
 * for touch begin, move, end and swipe. There is one shared instance: Instance creates it if none
 * exists, and Awake destroys any later copy. Swipe thresholds are scaled from their 400 dpi values
 * to the screen's dpi in Start. A fast track sums three movement steps and a slow track sums ten.
 * A swipe from either ends tracking until the touch ends. Taps and double taps are stored as flags
 * that HasTapped and HasDoubleTapped read and clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputManager : MonoBehaviour
{
	public enum Swipe : int
	{
		None = 0,
		Up,
		Left,
		Down,
		Right
	};

	// Desired pixel threshold offsets to values defined for 400dpi
	// I.e. define what distance I want the swipe to be at 400dpi, then scale to current dpi
	private const float DefaultXSwipeDelta = 15.0f;
	private const float DefaultYSwipeDelta = 19.0f;
	// Defined at current dpi values, minimum values for a swipe
	private float MinXSwipeDelta = DefaultXSwipeDelta;
	private float MinYSwipeDelta = DefaultYSwipeDelta;

	public Camera hudCamera;
	private float slowUpdateCount = 10.0f;
	private float updateCount = 0.0f;

	const float DeadZone = 0.0f;

	const float TargetDPI = 400.0f;

	private static InputManager _Instance;

	public static InputManager Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new GameObject().AddComponent<InputManager>();
				_Instance.gameObject.name = "Input Manager";
			}
			return _Instance;
		}
	}

	private void Awake()
	{
		if (_Instance != null)
		{
			DestroyImmediate(this.gameObject);
			return;
		}
		else
		{
			_Instance = this;
		}
	}

	private void Start()
	{
		// Example: at 200 dpi the scale is 0.5, so the thresholds become 7.5 px in x and 9.5 px in
		// y.
		float scale = Screen.dpi / TargetDPI;
		MinXSwipeDelta = DefaultXSwipeDelta * scale;
		MinYSwipeDelta = DefaultYSwipeDelta * scale;
	}

	private float timeSinceSwipe = 0;
	private float fingerDownStart;
	private bool tapped = false;
	private Vector2 prevTouch;
	private Vector2 currentTouch;
	private Vector2 m_PositionTrack = new Vector2();
	private Vector2 m_PositionTrack_Slow = new Vector2();
	bool m_Tracking = true;

	private bool m_HasDoubleTapped = default(bool);
	private float m_DoubleTapCountdown = default(float);
	private int m_FirstTouchIndex = 0;

	private List<GameObject> touchDebugs = new List<GameObject>();
	private float tapTimeout = 0.2f;

	private void DebugPoint(Vector3 currentTouch, Color colour)
	{

	}

	private void Update()
	{
		if (m_DoubleTapCountdown > 0)
		{
			m_DoubleTapCountdown -= Time.deltaTime;
		}

		// First touch input is always the same index
		if (Input.touchCount > 0)
		{
			// Only the finger that is currently touch 0 is followed, and all other touches are
			// skipped below.
			m_FirstTouchIndex = Input.GetTouch(0).fingerId;
		}

		foreach (var touch in Input.touches)
		{
			if (touch.fingerId != m_FirstTouchIndex)
			{
				continue;
			}

			// Check for a double tap
			if (m_DoubleTapCountdown <= 0 && touch.tapCount >= 2)
			{
				m_HasDoubleTapped = true;
				// A double tap holds off further double taps for 0.5 seconds while this countdown
				// runs down.
				m_DoubleTapCountdown = 0.5f;
			}

			switch (touch.phase)
			{
				case TouchPhase.Began:

					fingerDownStart = Time.time;
					this.tapped = false;
					prevTouch = Input.GetTouch(0).position;
					currentTouch = Input.GetTouch(0).position;

					OnTouchBegin(touch);

					for (int i = 0; i < touchDebugs.Count; ++i)
					{
						Destroy(touchDebugs[i]);
					}

					touchDebugs.Clear();

					// Both step counters and both sums are cleared here, so each touch starts its
					// tracking fresh.
					updateCount = 0;
					slowUpdateCount = 0;

					m_PositionTrack = Vector2.zero;
					m_PositionTrack_Slow = Vector2.zero;
					break;

				case TouchPhase.Moved:
					OnTouchMoved(touch);
					currentTouch = Input.GetTouch(0).position;

					if (updateCount < 3)
					{
						updateCount++;
						m_PositionTrack += (currentTouch - prevTouch);
					}

					if (slowUpdateCount < 10)
					{
						slowUpdateCount++;
						m_PositionTrack_Slow += (currentTouch - prevTouch);
					}

					prevTouch = Input.GetTouch(0).position;

					//if we havent detected a swipe yet, check on the gathered movement
					if (m_Tracking)
					{
						if (updateCount >= 3)
						{
							// Turns the sum of three steps into an average step. The slow check
							// below only runs on moves where this branch does not. For example,
							// moves 3, 6 and 9 test the fast track and move 10 tests the slow
							// track.
							m_PositionTrack /= updateCount;
							updateCount = 0;

							var swipe = DetectSwipe(m_PositionTrack);
							if (swipe != Swipe.None)
							{
								OnTouchSwipe(swipe);
								m_Tracking = false;
							}

							m_PositionTrack = Vector2.zero;
						}
						else if (slowUpdateCount >= 10)
						{
							// Divides the ten-step sum by 3. Example: ten 2 px steps in x sum to
							// 20, which becomes about 6.7 px.
							m_PositionTrack_Slow /= 3;

							slowUpdateCount = 0;

							var swipe = DetectSwipe(m_PositionTrack_Slow);
							if (swipe != Swipe.None)
							{
								OnTouchSwipe(swipe);
								m_Tracking = false;
							}

							m_PositionTrack_Slow = Vector2.zero;
						}
					}

					break;
				case TouchPhase.Canceled:
				case TouchPhase.Ended:

					OnTouchEnded(touch);

					if (m_Tracking)
					{
						if (updateCount > 0)
						{
							m_PositionTrack /= updateCount;
						}

						// With no moves, the fast track is zero and yields Swipe.None.
						var swipe = DetectSwipe(m_PositionTrack);
						if (swipe != Swipe.None)
						{
							OnTouchSwipe(swipe);
						}

						if (swipe == Swipe.None)
						{
							if (GameData.GameState == GameState.Playing
							&& GameData.IsPaused == false
							&& GameData.IsCutscenePlaying == false
							&& Time.time - fingerDownStart < this.tapTimeout)
							{
								//tap
								this.tapped = true;
							}
							else
							{
								this.tapped = false;
								// A touch that was neither a swipe nor a valid tap still raises
								// TouchSwipe, with Swipe.None.
								OnTouchSwipe(swipe);
							}
						}
					}

					// Clears the swipe lock and the fast sum only, so the next touch can swipe
					// again.
					ResetTracking();

					timeSinceSwipe = 0;
					break;
			}
		}
	}

	public bool HasDoubleTapped()
	{
		// Reading clears the flag, so only the first caller sees each double tap.
		bool result = m_HasDoubleTapped;
		m_HasDoubleTapped = false;
		return result;
	}

	void ResetTracking()
	{
		m_Tracking = true;
		m_PositionTrack = new Vector2();
	}

	public bool HasTapped()
	{
		var ret = this.tapped;
		this.tapped = false;
		return ret;
	}

	private Swipe DetectSwipe(Vector2 swipePositionData)
	{
		// Compares values truncated to whole pixels. When x and y are equal, the vertical branch
		// is used.
		int nSwipePositionX = (int)Mathf.Abs(swipePositionData.x);
		int nSwipePositionY = (int)Mathf.Abs(swipePositionData.y);

		if (nSwipePositionX > nSwipePositionY)
		{
			// Example at 400 dpi: (20, -5) gives Right, since 20 > 5 and 20 > 15. (10, 10) goes to
			// the vertical branch and gives None, since 10 is not above 19.
			if (nSwipePositionX > MinXSwipeDelta)
			{
				if (swipePositionData.x > 0)
				{
					return Swipe.Right;
				}
				else
				{
					return Swipe.Left;
				}
			}
		}
		else
		{
			if (nSwipePositionY > MinYSwipeDelta)
			{
				if (swipePositionData.y > 0)
				{
					return Swipe.Up;
				}
				else
				{
					return Swipe.Down;
				}
			}
		}

		return Swipe.None;
	}

	public event TouchBeginEventHandler TouchBegin;
	public virtual void OnTouchBegin(Touch t)
	{
		// Raised only when there is a subscriber. The other three events follow the same pattern.
		if (TouchBegin != null)
		{
			TouchBegin(this, t);
		}
	}

	public event TouchMovedEventHandler TouchMoved;
	public virtual void OnTouchMoved(Touch t)
	{
		if (TouchMoved != null)
		{
			TouchMoved(this, t);
		}
	}

	public event TouchEndedEventHandler TouchEnded;
	public virtual void OnTouchEnded(Touch t)
	{
		if (TouchEnded != null)
		{
			TouchEnded(this, t);
		}
	}

	public event TouchSwipeEventHandler TouchSwipe;
	public virtual void OnTouchSwipe(Swipe s)
	{
		if (TouchSwipe != null)
		{
			TouchSwipe(this, s);
		}
	}
}
