/*
 * Checks how GUIControl trees are placed, drawn, clicked and animated. A MonoBehaviour host passes
 * a fixed 600 by 600 area to its root control, and Hover moves the mouse, runs one Player.Frame
 * and reads GUIControl.IsMouseOverLink. The constructor sets a 960 by 960 screen before it calls
 * DrawingSettings.DetectDimensions.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Xunit;

public class GuiControlTests
{
	/// <summary>
	/// Player.Frame finds the private Update and OnGUI by name, starts the host on its first frame,
	/// and runs Update before OnGUI.
	/// </summary>
	class Host : MonoBehaviour
	{
		public GUIControl Root = new GUIControl();
		Rect area = new Rect(0, 0, 600, 600);

		void Update()
		{
			Root.OnUpdate(area);
		}

		void OnGUI()
		{
			Root.OnDraw(area);
		}
	}

	readonly Host host;

	public GuiControlTests()
	{
		Player.Reset();
		Screen.SetResolution(960, 960, true);
		DrawingSettings.DetectDimensions();
		host = new GameObject().AddComponent<Host>();
	}

	static bool Hover(float x, float y)
	{
		GUIControl.IsMouseOverLink = false;
		// Mouse y counts up from the bottom while GUI y counts down, so the value is flipped, e.g.
		// y 3 becomes 957 on the 960-high screen.
		Player.MousePosition = new Vector3(x, Screen.height - y, 0);
		Player.Frame(1f / 30f);
		return GUIControl.IsMouseOverLink;
	}

	static string Runs(float x, float y, int frames)
	{
		// Records one character per change of hover state, e.g. frames giving 0,0,1,1,0 yield 010;
		// the leading dash only seeds the first comparison and is cut off.
		var runs = new StringBuilder("-");
		for (int i = 0; i < frames; i++)
		{
			char c = Hover(x, y) ? '1' : '0';
			if (runs[runs.Length - 1] != c)
				runs.Append(c);
		}
		return runs.ToString(1, runs.Length - 1);
	}

	[Theory]
	[InlineData(AVScaleType.Width, 0, 0, 30, 30, 150, 60)]
	[InlineData(AVScaleType.Height, 1, 0.5f, 520, 300, 100, 40)]
	[InlineData(AVScaleType.Both, 0.5f, 1, 255, 580, 150, 40)]
	[InlineData(AVScaleType.NoScale, 0, 0, 10, 10, 50, 20)]
	public void ButtonIsPlacedByScaleTypeAndAnchor(AVScaleType scale, float ax, float ay, float x, float y, float w, float h)
	{
		host.Root.AddChild(new GUIButtonControl(GUIStyle.none, "Go", new Rect(10, 10, 50, 20), () => { }, scale, new Vector2(ax, ay)));
		// Points 3 pixels inside two opposite corners must hover and points 3 pixels outside them
		// must not, which pins the placed rect.
		Assert.True(Hover(x + 3, y + 3));
		Assert.True(Hover(x + w - 3, y + h - 3));
		Assert.False(Hover(x - 3, y - 3));
		Assert.False(Hover(x + w + 3, y + h + 3));
	}

	[Fact]
	public void AchievementScreenTreeDrawsItsControlsAndButtonsCallTheirFunction()
	{
		int clicks = 0;
		var screen = new GranRunAchievementScreen();
		screen.TextureControlTitle = new GUITextureControl(new SmartTexture2D { Texture = new Texture2D(64, 32) }, new Rect(0, 0, 100, 40), AVScaleType.Both, new Vector2(0.5f, 0));
		screen.GameCenter = new GUIButtonControl(GUIStyle.none, "Game Center", new Rect(0, 0, 40, 20), () => clicks++, AVScaleType.Both);
		screen.TextureControlTitle.AddChild(screen.GameCenter);
		screen.RectAchievements = new GUIScrollViewControl(new Rect(0, 50, 150, 100), new Rect(0, 0, 150, 300), AVScaleType.Both);
		screen.LabelBestScore = new GUILabelControl("Best Score 1,200", new Rect(10, 10, 100, 20), GUIStyle.none, AVScaleType.Both);
		screen.LabelTotalCoins = new GUILabelControl("Total Coins 300", new Rect(200, 10, 100, 20), GUIStyle.none, AVScaleType.Both);
		screen.RectAchievements.AddChild(screen.LabelBestScore);
		screen.RectAchievements.AddChild(screen.LabelTotalCoins);
		var panel = new GUIRectangleControl(new Rect(0, 0, 0, 0), AVScaleType.NoScale);
		panel.AddChild(screen.TextureControlTitle);
		panel.AddChild(screen.RectAchievements);
		host.Root.AddChild(panel);

		Assert.True(Hover(153, 3));
		Assert.False(Hover(3, 3));
		// Total Coins sits at x 200 in a 150-wide scroll view and is not among the drawn texts.
		Assert.Equal(new List<string> { "Game Center", "Best Score 1,200" }, Player.GuiTexts);

		Player.Click("Game Center");
		Player.Frame(1f / 30f);
		// Player.Frame holds queued clicks for one frame only, so the second frame checks that the
		// button does not fire twice.
		Player.Frame(1f / 30f);
		Assert.Equal(1, clicks);

		screen.RectAchievements.Active = false;
		Player.Frame(1f / 30f);
		Assert.Equal(new List<string> { "Game Center" }, Player.GuiTexts);

		panel.SetActiveRecursively(false);
		Player.Click("Game Center");
		Player.Frame(1f / 30f);
		Assert.Empty(Player.GuiTexts);
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void ButtonBouncesInWhenActivatedAndPulsesWhilePulsing()
	{
		var button = new GUIButtonControl(GUIStyle.none, "Play", new Rect(0, 0, 100, 100), () => { }, AVScaleType.NoScale);
		host.Root.AddChild(button);
		button.Active = true;
		// The hover at 6,6 goes off, on, off, on while the button bounces in; once the button is
		// pulsing, the hover starts on and flips at least four more times.
		Assert.Equal("0101", Runs(6, 6, 60));
		button.Pulsing = true;
		Assert.StartsWith("10101", Runs(6, 6, 90));
	}
}
