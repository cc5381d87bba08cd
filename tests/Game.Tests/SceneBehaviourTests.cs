/*
 * Checks small scene components by creating them on fresh game objects and advancing frames. This
 * covers timed destruction, rotation, scaling and fading, start-up placement, animation helpers,
 * the AVBehaviour lifecycle, displays, cell collision settings and gizmos, cell neighbours, and
 * pooled cars. Make builds a game object named after the component, and Near compares vectors
 * within 0.001. The constructor resets the player and fixes the run speed at 1.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneBehaviourTests
{
	const float Dt = 1f / 30f;

	/// <summary>
	/// Counts how often each AVBehaviour lifecycle hook runs.
	/// </summary>
	class Counter : AVBehaviour
	{
		public int Inits, Updates;

		protected override void OnInit()
		{
			Inits++;
		}

		protected override void OnUpdate()
		{
			Updates++;
		}
	}

	public SceneBehaviourTests()
	{
		Player.Reset();
		GameData.PlayerRunSpeed = 1f;
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
	}

	static T Make<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	[Fact]
	public void TimedBehavioursDestroyTurnScaleAndFade()
	{
		var doomed = Make<AutoDestruct>();
		doomed.timeToDeath = 0.5f;
		var spinner = Make<Rotate>();
		var ownAxis = Make<Rotate>();
		ownAxis.useOwnAxis = true;
		ownAxis.transform.rotation = Quaternion.Euler(0, 90, 0);
		var scaler = Make<ScaleUp>();
		scaler.fadeSprite = scaler.gameObject.AddComponent<UISprite>();

		Player.Run(0.4f);
		// A destroyed Unity object tests false. It is alive at 0.4 s, and Reset restarts its 0.5 s
		// timer. So it survives to 0.4 s after the reset and is gone by 0.6 s.
		Assert.True(doomed);
		doomed.Reset();
		float size = scaler.transform.localScale.x;
		// Scaling is under way but not finished at 0.4 s.
		Assert.InRange(size, 1f, 3439f);
		Player.Run(0.4f);
		Assert.True(doomed);
		Player.Run(0.2f);
		Assert.False(doomed);
		// After 1 s in all, the spinner has turned 20 degrees about world z. The own-axis rotator
		// faces world x and has turned 20 degrees about that forward axis, so its forward is
		// unchanged.
		Near(Quaternion.Euler(0, 0, 20) * new Vector3(1, 0, 0), spinner.transform.right);
		Near(new Vector3(1, 0, 0), ownAxis.transform.forward);
		Near(Quaternion.Euler(20, 0, 0) * new Vector3(0, 1, 0), ownAxis.transform.up);

		Player.Run(0.2f);
		// By 1.2 s the scale reaches 3,440 and the sprite is still nearly opaque. The sprite is
		// about half faded by 2.7 s, and the object is switched off by 4.3 s.
		Near(new Vector3(3440, 3440, 3440), scaler.transform.localScale);
		Assert.InRange(scaler.fadeSprite.color.a, 0.9f, 1f);
		Player.Run(1.5f);
		Assert.InRange(scaler.fadeSprite.color.a, 0.3f, 0.7f);
		Assert.True(scaler.gameObject.activeSelf);
		Player.Run(1.6f);
		Assert.False(scaler.gameObject.activeSelf);
	}

	[Fact]
	public void StartBehavioursTurnPickAndFaceTheCamera()
	{
		var camera = Make<Camera>();
		camera.gameObject.AddComponent<TorriRo.CameraOrthoTransparencySort>();
		camera.transform.position = new Vector3(0, 6, -8);
		var billboard = Make<TorriRo.BillboardPlane>();
		var angled = Make<RandomAngle>();
		var obstacle = Make<RandomObstacle>();
		obstacle.randomObject = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			obstacle.randomObject[i] = new GameObject("Obstacle" + i);
			obstacle.randomObject[i].SetActive(false);
		}

		Player.Frame(Dt);
		Assert.Equal(TransparencySortMode.Orthographic, camera.transparencySortMode);
		// The billboard's up vector points toward the camera. A camera at (0, 6, -8) is 10 away,
		// giving (0, 0.6, -0.8); after it moves to (8, 0, 6), the next frame gives (0.8, 0, 0.6).
		Near(new Vector3(0, 0.6f, -0.8f), billboard.transform.up);
		// The random angle must differ from identity, and exactly one of the three inactive
		// obstacles is switched on.
		Assert.True(angled.transform.up != new Vector3(0, 1, 0) || angled.transform.forward != new Vector3(0, 0, 1));
		Assert.Single(obstacle.randomObject, o => o.activeSelf);

		camera.transform.position = new Vector3(8, 0, 6);
		Player.Frame(Dt);
		Near(new Vector3(0.8f, 0, 0.6f), billboard.transform.up);
	}

	[Fact]
	public void AnimationHelpersSetClipSpeedAndPlayClips()
	{
		var anim = Make<Animation>();
		anim.AddClip(new AnimationClip(), "Idle");
		anim.AddClip(new AnimationClip(), "Run");
		anim.gameObject.AddComponent<AVSetAnimationPlaySpeed>().targetSpeed = 0.5f;
		var missing = anim.gameObject.AddComponent<AVSetAnimationPlaySpeed>();
		missing.animName = "Jump";
		missing.targetSpeed = 3f;
		Player.Frame(Dt);
		// The helper with its default clip name changes Idle only. The one naming a missing clip
		// changes nothing and does not fail.
		Assert.Equal(0.5f, anim["Idle"].speed);
		Assert.Equal(1f, anim["Run"].speed);

		// Playing a missing clip, or passing a null animation, leaves Run playing.
		TorriRo.Animation.Play(anim, "Run");
		TorriRo.Animation.Play(anim, "Jump");
		TorriRo.Animation.Play(null, "Idle");
		Assert.True(anim.IsPlaying("Run"));
	}

	[Fact]
	public void AVBehaviourInitsOnceThenUpdatesEachFrame()
	{
		var counter = Make<Counter>();
		// OnInit has already run when AddComponent returns, and it does not run again as frames
		// pass. 0.1 s of play is expected to give three updates.
		Assert.Equal(1, counter.Inits);
		Player.Run(0.1f);
		Assert.Equal(1, counter.Inits);
		Assert.Equal(3, counter.Updates);
	}

	[Fact]
	public void DisplaysFollowTheGameAndTheScreen()
	{
		// The build file is written to the working directory and deleted in finally, so it does
		// not remain for other tests even if the frame throws.
		File.WriteAllLines("AVBuildNumber.txt", new[] { "Build 42", "sam" });
		var build = Make<TorriRo.BuildNumberDisplay>();
		build.ShowBuildNumber = build.ShowUserSuffix = true;
		var speed = Make<SpeedCounter>();
		var background = new GameObject("Background").transform;
		background.localScale = new Vector3(640, 480, 1);
		var scaller = new GameObject("Sprite").AddComponent<UISpriteScaller>();
		scaller.backgroundTexture = background;
		try
		{
			Player.Frame(Dt);
		}
		finally
		{
			File.Delete("AVBuildNumber.txt");
		}
		// With the user suffix on, both lines of the file are shown joined by a space.
		Assert.Contains("Build 42 sam", Player.GuiTexts);
		Assert.Equal("Speed: 1", speed.GetComponent<UILabel>().text);
		// The 640 by 480 background is doubled to 1280 by 960.
		Near(new Vector3(1280, 960, 1), background.localScale);
		Near(new Vector3(1.35f, 1.45f, 1.35f), scaller.transform.localScale);

		build.ShowUserSuffix = false;
		build.SetBuildDisplayString("Build 43", "kim");
		GameData.PlayerRunSpeed = 1.15f;
		Player.Frame(Dt);
		Assert.Contains("Build 43", Player.GuiTexts);
		// At 1.15 the label appends a coloured max-speed marker to the speed.
		Assert.Equal("Speed: 1.15[FF0000] MAX SPEED!", speed.GetComponent<UILabel>().text);
		build.ShowBuildNumber = false;
		Player.Frame(Dt);
		// Turning the build display off leaves no GUI text at all.
		Assert.Empty(Player.GuiTexts);

		var label = Make<UILabel>();
		label.text = "ABCD";
		// With a limit of 100, the four-character label's scale of 50 is halved to 25. With a
		// limit of 300 and no scale given, it stays at one.
		UISpriteExtentsion.SetLabelMaxSize(label, 100, new Vector3(50, 50, 1));
		Near(new Vector3(25, 25, 1), label.transform.localScale);
		UISpriteExtentsion.SetLabelMaxSize(label, 300);
		Near(Vector3.one, label.transform.localScale);
	}

	[Fact]
	public void CellPiecesClampTheirSettingsAndDrawGizmos()
	{
		var scenery = Make<CellSceneryObject>();
		scenery.SpawnChance = 150;
		var low = Make<CellSceneryObject>();
		low.SpawnChance = -5;
		Player.Frame(Dt);
		// Spawn chances are clamped into 0 to 100 on the first frame.
		Assert.Equal(100, scenery.SpawnChance);
		Assert.Equal(0, low.SpawnChance);

		var manager = Make<CellCollisionManager>();
		manager.CollisionAreas = new[]
		{
			new CellCollisionArea { LengthStart = -1, LengthEnd = 2, LeanStart = 1, LeanEnd = -1 },
			new CellCollisionArea { LengthStart = 2, LengthEnd = -1, LeanStart = -1, LeanEnd = 1 },
		};
		// Drawing gizmos clamps each area's lengths into 0 to 1 and its leans into -0.27 to 0.27.
		// The gizmo colour is left at the last area's colour.
		manager.OnDrawGizmos();
		var a = manager.CollisionAreas;
		Assert.Equal(new[] { 0f, 1f, 0.27f, -0.27f, 1f, 0f, -0.27f, 0.27f },
			new[] { a[0].LengthStart, a[0].LengthEnd, a[0].LeanStart, a[0].LeanEnd, a[1].LengthStart, a[1].LengthEnd, a[1].LeanStart, a[1].LeanEnd });
		Assert.Equal(a[1].color, Gizmos.color);

		var node = Make<TileCableNode>();
		node.SendMessage("OnDrawGizmos");
		// Unselected cable nodes draw grey, and selected ones yellow.
		Assert.Equal(Color.grey, Gizmos.color);
		node.SendMessage("OnDrawGizmosSelected");
		Assert.Equal(Color.yellow, Gizmos.color);
	}

	[Fact]
	public void CellKnowsItsNeighboursCornersAndCollisionAreas()
	{
		var cell = new stCell(Vector3.zero, enCellDir.North, enCellType.Run);
		var ahead = new stCell(new Vector3(0, 0, 6), enCellDir.North, enCellType.Run);
		var side = new stCell(new Vector3(6, 0, 0), enCellDir.East, enCellType.Corner);
		// Cell ids rise by one for each cell created.
		Assert.Equal(cell.id + 1, ahead.id);
		Assert.Null(cell.GetNeighbour());
		Assert.False(cell.IsCorner());

		cell.NeighbourN = ahead;
		Assert.False(cell.IsCorner());
		// A single north neighbour does not make a corner. With an east neighbour as well the cell
		// becomes a corner, and GetNeighbour still returns the north cell.
		cell.NeighbourE = side;
		Assert.Same(ahead, cell.GetNeighbour());
		Assert.True(cell.IsCorner());
		side.NeighbourS = cell;
		// The east cell returns its only neighbour, to the south, and it also counts as a corner.
		Assert.Same(cell, side.GetNeighbour());
		Assert.True(side.IsCorner());

		var model = new GameObject("Model");
		var collision = Make<CellCollisionManager>();
		collision.CollisionAreas = new[] { new CellCollisionArea { Jumpable = true } };
		collision.transform.parent = model.transform;
		cell.CellModel = model;
		// The areas come from the collision manager under the cell's model. A model without one
		// gives null.
		Assert.Same(collision.CollisionAreas, cell.ContainedCollisionAreas);
		ahead.CellModel = new GameObject("Bare");
		Assert.Null(ahead.ContainedCollisionAreas);
	}

	[Fact]
	public void CarsDriveAlongTheirCellAndArePooled()
	{
		var prefab = new GameObject("Car");
		var manager = Make<CarSceneryObjectManager>();
		manager.CarMeshPrefab = prefab;
		// Two cars spawn for an east-facing cell at (10, 0, 20). They sit 3 apart, at z 17 and 20,
		// and face -z.
		manager.OnConstruct(2, new stCell(new Vector3(10, 0, 20), enCellDir.East, enCellType.Run));
		var cars = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Car(Clone)").OrderBy(t => t.position.z).ToArray();
		Assert.Equal(2, cars.Length);
		Near(new Vector3(10, 0, 17), cars[0].position);
		Near(new Vector3(10, 0, 20), cars[1].position);
		Near(new Vector3(0, 0, -1), cars[0].forward);

		// One 1 s frame moves both cars 1.8 along z. After three frames they sit at 0.9 and 0.3 of
		// a six-unit span starting at 17, so the second car has wrapped back behind the first.
		Player.Frame(1f);
		manager.OnUpdate();
		Near(new Vector3(10, 0, 18.8f), cars[0].position);
		Near(new Vector3(10, 0, 21.8f), cars[1].position);
		Player.Frame(1f);
		manager.OnUpdate();
		Player.Frame(1f);
		manager.OnUpdate();
		Near(new Vector3(10, 0, 17 + 0.9f * 6), cars[0].position);
		Near(new Vector3(10, 0, 17 + 0.3f * 6), cars[1].position);

		// Destroying the manager switches its cars off rather than deleting them. The next manager
		// reuses the same two objects, so only two clones exist.
		Object.Destroy(manager.gameObject);
		Assert.All(cars, c => Assert.False(c.gameObject.activeSelf));
		var next = Make<CarSceneryObjectManager>();
		next.CarMeshPrefab = prefab;
		next.OnConstruct(2, new stCell(new Vector3(0, 0, 0), enCellDir.North, enCellType.Run));
		Assert.All(cars, c => Assert.True(c.gameObject.activeSelf));
		Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Car(Clone)"));
		// On a north-facing cell at the origin, the cars face -x and sit at x -1.2 and 1.8.
		Near(new Vector3(-1, 0, 0), cars[0].forward);
		var placed = cars.OrderBy(t => t.position.x).ToArray();
		Near(new Vector3(-1.2f, 0, 0), placed[0].position);
		Near(new Vector3(1.8f, 0, 0), placed[1].position);
	}
}
