/*
 * Drives InputManager with synthetic touches and checks the swipes, taps, double taps, touch
 * events and scroll movement it reports. Each test starts from a reset player in the Playing
 * state. The constructor adds every TouchSwipe raised to the swipes list, so tests compare that
 * list with the sequence they expect. T builds touches, Step feeds them one frame at a time, and
 * Drag joins a began, several moves and an end into one gesture.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InputTests
{
	/// <summary>
	/// One frame of 1/30 s. Step advances by this, and T uses it as each touch's delta time unless
	/// told otherwise.
	/// </summary>
	const float Dt = 1f / 30f;
	readonly List<InputManager.Swipe> swipes = new List<InputManager.Swipe>();
	readonly InputManager input;

	public InputTests()
	{
		// Reset comes before the game flags are set and before the singleton is fetched, so the
		// handler below is attached to the instance the tests drive.
		Player.Reset();
		GameData.GameState = GameState.Playing;
		GameData.IsPaused = false;
		GameData.IsCutscenePlaying = false;
		input = InputManager.Instance;
		input.TouchSwipe += (sender, swipe) => swipes.Add(swipe);
	}

	/// <summary>
	/// Only the vertical delta is set, which is what the scroll test reads. Finger and tap count
	/// default to the first finger and a single tap.
	/// </summary>
	static Touch T(TouchPhase phase, float x, float y, int finger = 0, int taps = 1, float dy = 0, float dt = Dt)
	{
		return new Touch(finger, phase, new Vector2(x, y), new Vector2(0, dy), dt, taps);
	}

	static void Step(params Touch[] touches)
	{
		Player.Touch(touches);
		Player.Frame(Dt);
	}

	/// <summary>
	/// Every move adds the same step, so the gesture covers dx*moves by dy*moves over moves + 2
	/// frames. For example, Drag(31, 0, 3) ends 93 px right of (100, 100).
	/// </summary>
	static void Drag(float dx, float dy, int moves)
	{
		Step(T(TouchPhase.Began, 100, 100));
		for (int i = 1; i <= moves; i++)
			Step(T(TouchPhase.Moved, 100 + dx * i, 100 + dy * i));
		Step(T(TouchPhase.Ended, 100 + dx * moves, 100 + dy * moves));
	}

	[Theory]
	[InlineData(20, 0, InputManager.Swipe.Right)]
	[InlineData(-20, 0, InputManager.Swipe.Left)]
	[InlineData(0, 20, InputManager.Swipe.Up)]
	[InlineData(0, -20, InputManager.Swipe.Down)]
	public void DragSwipesInItsDirection(float dx, float dy, InputManager.Swipe expected)
	{
		Drag(dx, dy, 3);
		Assert.Equal(new[] { expected }, swipes);
		// A finished drag must not also count as a tap.
		Assert.False(input.HasTapped());
	}

	[Fact]
	public void SwipeThresholdsScaleWithDpiAndCountSlowAndShortDrags()
	{
		// At 800 dpi in the main menu: 93 px right swipes and 90 px does not; 117 px down swipes
		// and 114 px does not. A slow 100 px over ten moves still swipes, and a single 40 px move
		// also swipes. Drags that do not qualify raise a None swipe.
		Screen.dpi = 800;
		GameData.GameState = GameState.MainMenu;
		Drag(31, 0, 3);
		Drag(30, 0, 3);
		Drag(0, -39, 3);
		Drag(0, -38, 3);
		Drag(10, 0, 10);
		Drag(-40, 0, 1);
		Assert.Equal(new[] { InputManager.Swipe.Right, InputManager.Swipe.None, InputManager.Swipe.Down,
			InputManager.Swipe.None, InputManager.Swipe.Right, InputManager.Swipe.Left }, swipes);
	}

	[Fact]
	public void QuickTouchWhilePlayingIsATap()
	{
		Step(T(TouchPhase.Began, 50, 50));
		Step(T(TouchPhase.Ended, 50, 50));
		// HasTapped consumes the tap, so the second read is false.
		Assert.True(input.HasTapped());
		Assert.False(input.HasTapped());
		Assert.Empty(swipes);

		Step(T(TouchPhase.Began, 50, 50));
		// Holding for 0.3 s makes the touch no tap, and it raises a None swipe. A quick touch in
		// the main menu does the same, which is why the final assertion expects two.
		Player.Run(0.3f);
		Step(T(TouchPhase.Ended, 50, 50));
		Assert.False(input.HasTapped());

		GameData.GameState = GameState.MainMenu;
		Step(T(TouchPhase.Began, 50, 50));
		Step(T(TouchPhase.Ended, 50, 50));
		Assert.False(input.HasTapped());
		Assert.Equal(new[] { InputManager.Swipe.None, InputManager.Swipe.None }, swipes);
	}

	[Fact]
	public void DoubleTapsAndTouchEventsFollowTheFirstFinger()
	{
		var events = new List<string>();
		input.TouchBegin += (sender, t) => events.Add("begin " + t.position.x + "," + t.position.y);
		input.TouchMoved += (sender, t) => events.Add("moved " + t.position.x + "," + t.position.y);
		input.TouchEnded += (sender, t) => events.Add("ended " + t.position.x + "," + t.position.y);

		// Finger 3 begins with a tap count of 2 next to finger 4. Only finger 3, the first listed,
		// drives the double tap and the begin, moved and ended events.
		Step(T(TouchPhase.Began, 10, 10, 3, 2), T(TouchPhase.Began, 90, 90, 4));
		Assert.True(input.HasDoubleTapped());
		Assert.False(input.HasDoubleTapped());
		Step(T(TouchPhase.Moved, 12, 10, 3, 2), T(TouchPhase.Moved, 92, 90, 4));
		Step(T(TouchPhase.Ended, 12, 10, 3, 2), T(TouchPhase.Ended, 92, 90, 4));
		Assert.False(input.HasDoubleTapped());
		Assert.Equal(new[] { "begin 10,10", "moved 12,10", "ended 12,10" }, events);

		// Half a second later, a new double tap on a different finger registers again.
		Player.Run(0.5f);
		Step(T(TouchPhase.Began, 10, 10, 0, 2));
		Assert.True(input.HasDoubleTapped());
	}

	[Fact]
	public void ScrollViewScrollsWithTouchesOnTheStatisticsScreen()
	{
		// The view is 200 tall over 1000 of content, so it can scroll from 0 to 800. It only
		// reacts to touches in the statistics screen.
		GameData.GameState = GameState.MenuStatistics;
		var view = new GUIScrollViewControl(new Rect(0, 0, 100, 200), new Rect(0, 0, 100, 1000), AVScaleType.NoScale);
		var screen = new Rect(0, 0, 640, 960);
		// Each step feeds the touches, advances a frame, and then lets the view read that frame's
		// input.
		System.Action<Touch[]> step = touches =>
		{
			Step(touches);
			view.OnUpdate(screen);
		};

		step(new[] { T(TouchPhase.Began, 50, 100) });
		step(new[] { T(TouchPhase.Moved, 50, 80, dy: -20) });
		// Dragging down while at the top leaves the position clamped at 0.
		Assert.True(view.IsScrollAtTop());
		Assert.Equal(0f, view.ScrollPosition.y);
		step(new[] { T(TouchPhase.Moved, 50, 100, dy: 20, dt: 2 * Dt) });
		step(new[] { T(TouchPhase.Moved, 50, 200, dy: 100) });
		Assert.Equal(65, view.ScrollPosition.y, 3);

		// After release, momentum carries the view past 110. Sixty more frames settle it at 800,
		// the bottom.
		step(new[] { T(TouchPhase.Ended, 50, 200) });
		Assert.True(view.ScrollPosition.y > 110);
		for (int i = 0; i < 60; i++)
			step(new Touch[0]);
		Assert.Equal(800f, view.ScrollPosition.y);
		Assert.True(view.IsScrollAtBottom());

		// In the main menu, the same drag leaves the view where it was.
		GameData.GameState = GameState.MainMenu;
		step(new[] { T(TouchPhase.Began, 50, 100) });
		step(new[] { T(TouchPhase.Moved, 50, 80, dy: -20) });
		Assert.Equal(800f, view.ScrollPosition.y);
	}
}
