/*
 * Checks the camera scripts, visual effects and small test scripts on the scene from Host.Scene,
 * whose camera every fact reuses. The camera facts compare positions after a set number of frames,
 * and the expected numbers match speed times a 0.02 s frame: speed 4 gives 0.08 per frame. The
 * effect facts sample a value every frame and assert its range, run lengths or timing. H13
 * captures log output instead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ViewTests
{
	readonly Camera camera = Host.Scene();

	/// <summary>
	/// Reads a float from the component's material, _Cutoff unless another name is given.
	/// </summary>
	static float Cutoff(Component c, string name = "_Cutoff") => c.renderer.material.GetFloat(name);

	[Fact]
	public void H1_CameraTakesTheFixedPosition()
	{
		camera.gameObject.AddComponent<CameraFix>().FixedCam = Host.Make("fixed", new Vector3(1, 2, 3)).transform;
		Engine.Frame();
		Assert.True(camera.transform.position == new Vector3(1, 2, 3));
	}

	/// <summary>
	/// The camera takes x from cameraX and y from the player's y plus cameraY (4 + 1 = 5), and
	/// keeps z at -10. The player's x of 7 is ignored.
	/// </summary>
	[Fact]
	public void H6_CameraFollowsThePlayersHeight()
	{
		var find = camera.gameObject.AddComponent<findplayer>();
		find.player = Host.Make("player", new Vector3(7, 4, 0));
		find.cameraX = 2; find.cameraY = 1;
		Engine.Frame();
		Assert.True(camera.transform.position == new Vector3(2, 5, -10));
	}

	/// <summary>
	/// At speed 4 each frame moves 0.08. The limit is checked before each step, so after 12 steps,
	/// at 0.96, one more step ends at 1.04 and movement stops there. Going left ends at -1.04 the
	/// same way.
	/// </summary>
	[Fact]
	public void H2_CameraMovesTowardThePlayersSideWithinItsLimits()
	{
		var move = camera.gameObject.AddComponent<CameraMove>();
		move.PlayerTransform = Host.Make("player", new Vector3(3, 0, 0)).transform;
		move.SettingLeftMax = -1; move.SettingRightMax = 1; move.CameraMovingSpeed = 4;
		Engine.Frame();
		Assert.Equal(0.08f, camera.transform.position.x, 3);
		Engine.Frame(30);
		Assert.Equal(1.04f, camera.transform.position.x, 3);
		move.PlayerTransform.position = new Vector3(-3, 0, 0);
		Engine.Frame(60);
		Assert.Equal(-1.04f, camera.transform.position.x, 3);
	}

	/// <summary>
	/// Without the left button held, the axes move nothing. While it is held, each axis moves a
	/// full 0.08 step per frame whatever its size, so -0.1 moves as far as 3. Each axis stops one
	/// step past its limit, at 1.04 or -1.04.
	/// </summary>
	[Fact]
	public void H3_DragPansTheCameraWithinItsLimits()
	{
		var drag = camera.gameObject.AddComponent<TestDragCamera>();
		drag.CameraTransform = camera.transform;
		drag.Left = -1; drag.Right = 1; drag.Top = 1; drag.Bottom = -1; drag.MoveSpeed = 4;
		Engine.axes["Mouse X"] = 3; Engine.axes["Mouse Y"] = -0.1f;
		Engine.Frame();
		Assert.True(camera.transform.position == new Vector3(0, 0, -10));
		Engine.held.Add(KeyCode.Mouse0);
		Engine.Frame(20);
		Assert.True(camera.transform.position == new Vector3(1.04f, -1.04f, -10));
	}

	/// <summary>
	/// The wheel snaps the camera onto ZoomTarget and shrinks the size toward the minimum of 3. A
	/// two-touch pinch with 100 pixels of motion reaches the maximum of 6.
	/// </summary>
	[Fact]
	public void H4_ZoomAndPinchStayWithinTheSizesAndTheViewInsideTheBound()
	{
		var zoom = camera.gameObject.AddComponent<TestDragAndRollInOutCamera>();
		zoom.CurrentCamera = camera;
		zoom.ZoomTarget = Host.Make("target", new Vector3(2, 1, 0)).transform;
		zoom.Bound = Host.Box("bound").transform;
		zoom.Bound.localScale = new Vector3(40, 20, 1);
		zoom.cameraSizeMin = 3; zoom.cameraSizeMax = 6;
		zoom.MouseZoom = zoom.TouchZoom = true;
		Engine.axes["Mouse ScrollWheel"] = 1;
		Engine.Frame();
		Engine.axes.Clear();
		Assert.True(camera.transform.position == new Vector3(2, 1, -10));
		Engine.Frame(60);
		Assert.InRange(camera.orthographicSize, 2.96f, 3f);
		Engine.touches.Add(new Touch { position = new Vector2(0, 0), deltaPosition = new Vector2(100, 0) });
		Engine.touches.Add(new Touch { position = new Vector2(300, 0) });
		Engine.Frame(10);
		Assert.Equal(6f, camera.orthographicSize);
		zoom.ZoomTarget.position = new Vector3(30, 30, 0);
		Engine.Frame();
		// At size 6 the view reaches 6 up and 9.6 across from its centre, so a target far outside
		// the 40 by 20 bound clamps the camera to (20 - 9.6, 10 - 6).
		Assert.True(camera.transform.position == new Vector3(20 - 9.6f, 10 - 6, -10));
		zoom.MouseZoom = zoom.TouchZoom = false;
		zoom.IsFollowing = true; zoom.Margin = new Vector2(1, 1); zoom.Smoothing = new Vector2(5, 5);
		zoom.ZoomTarget.position = new Vector3(10, 4, 0);
		Engine.Frame();
		Assert.Equal(10.4f, camera.transform.position.x, 3);
		zoom.ZoomTarget.position = new Vector3(5, 4, 0);
		Engine.Frame();
		// In follow mode a target within the margin of 1 (10 against 10.4) leaves the camera
		// still. At 5 the camera moves a tenth of the gap, smoothing 5 times 0.02: 10.4 + (5 -
		// 10.4) × 0.1 = 9.86.
		Assert.Equal(9.86f, camera.transform.position.x, 3);
	}

	/// <summary>
	/// Left drag pans. A wheel input of 0.1 brings the camera 1 closer and leaves distance at 4.
	/// Right drag with Mouse X at 90 orbits the camera 90 degrees about y, from (-1, 0, -11) to
	/// (-5, 0, -7).
	/// </summary>
	[Fact]
	public void H5_LeftDragPansWheelDolliesRightDragOrbits()
	{
		var orbit = camera.gameObject.AddComponent<MouseOrbit_ForRTS_CSharp>();
		Engine.held.Add(KeyCode.Mouse0);
		Engine.axes["Mouse X"] = 2; Engine.axes["Mouse Y"] = 4;
		Engine.Frame();
		Assert.True(camera.transform.position == new Vector3(-1, 0, -12));
		Engine.held.Clear();
		Engine.axes.Clear();
		Engine.axes["Mouse ScrollWheel"] = 0.1f;
		Engine.Frame();
		Assert.True(camera.transform.position == new Vector3(-1, 0, -11) && orbit.distance == 4);
		Engine.axes.Clear();
		Engine.held.Add(KeyCode.Mouse1);
		Engine.axes["Mouse X"] = 90;
		Engine.Frame();
		Assert.True(camera.transform.position == new Vector3(-5, 0, -7));
		Assert.Equal(90f, camera.transform.eulerAngles.y, 2);
	}

	/// <summary>
	/// ColorChanger gives every vertex one colour whose red is abs(sin) of the time, here 0.18.
	/// ColorChangerVertex shifts each vertex's colour, so vertex 1, at x = 1, reads abs(sin(1.18)).
	/// The colour changes again on the next frame.
	/// </summary>
	[Fact]
	public void H7_MeshColoursChangeWithTime()
	{
		var mesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(1, 0, 0) } };
		var whole = Host.Add<ColorChanger>("whole");
		whole.gameObject.AddComponent<MeshFilter>().mesh = mesh;
		var vertex = Host.Add<ColorChangerVertex>("vertex");
		var mesh2 = new Mesh { vertices = mesh.vertices };
		vertex.gameObject.AddComponent<MeshFilter>().mesh = mesh2;
		Engine.Frame(10);
		Assert.Equal(mesh.colors[0], mesh.colors[1]);
		Assert.Equal(Mathf.Abs(Mathf.Sin(0.18f)), mesh.colors[0].r, 4);
		Assert.NotEqual(mesh2.colors[0], mesh2.colors[1]);
		Assert.Equal(Mathf.Abs(Mathf.Sin(1.18f)), mesh2.colors[1].r, 4);
		var before = mesh.colors[0];
		Engine.Frame();
		Assert.NotEqual(before, mesh.colors[0]);
	}

	/// <summary>
	/// A 4 by 2 sheet scales the texture to one tile, (0.25, 0.5). At 10 fps with 0.02 s frames
	/// each tile lasts five frames, so five more frames move the offset one column along.
	/// </summary>
	[Fact]
	public void H8_SheetStepsAtItsFrameRate()
	{
		var sheet = Host.Add<TextureAnimated>("sheet");
		sheet.gameObject.AddComponent<Renderer>();
		sheet._uvTieX = 4; sheet._uvTieY = 2; sheet._fps = 10;
		Engine.Frame(64);
		var material = sheet.renderer.material;
		Assert.Equal(new Vector2(0, 0).ToString(), material.GetTextureOffset("_MainTex").ToString());
		Assert.Equal(new Vector2(0.25f, 0.5f).ToString(), material.GetTextureScale("_MainTex").ToString());
		Engine.Frame(5);
		Assert.Equal(new Vector2(0.25f, 0).ToString(), material.GetTextureOffset("_MainTex").ToString());
	}

	/// <summary>
	/// Each frame's intensity becomes f when lit or . when dark, and splitting that string gives
	/// the flash runs and the dark runs. The last run of each kind is left out because sampling may
	/// cut it short. Flashes last 3 to 6 frames at intensity 3 to 5, and the dark gaps last 50 to
	/// 101 frames, one to about two seconds.
	/// </summary>
	[Fact]
	public void H9_ThunderFlashesThreeToSixTimesThenGoesDarkOneToTwoSeconds()
	{
		var thunder = Host.Add<ThunderLight>("thunder");
		var light = thunder.gameObject.AddComponent<Light>();
		var intensities = Enumerable.Range(0, 1000).Select(i => { Engine.Frame(); return light.intensity; }).ToList();
		var runs = string.Concat(intensities.Select(i => i > 0 ? 'f' : '.')).Split('.', System.StringSplitOptions.RemoveEmptyEntries);
		Assert.All(runs.Skip(0).Take(runs.Length - 1), r => Assert.InRange(r.Length, 3, 6));
		Assert.All(intensities.Where(i => i > 0), i => Assert.InRange(i, 3f, 5f));
		var darks = string.Concat(intensities.Select(i => i > 0 ? 'f' : '.')).Split('f', System.StringSplitOptions.RemoveEmptyEntries);
		Assert.All(darks.Skip(0).Take(darks.Length - 1), d => Assert.InRange(d.Length, 50, 101));
	}

	/// <summary>
	/// A new entry in played marks a thunder. The gap between successive ones must be 8 to 30
	/// seconds, with a small slack at each end.
	/// </summary>
	[Fact]
	public void H10_ThunderSoundWaitsEightToThirtySeconds()
	{
		var thunder = Host.Add<ThunderSound>("thunder");
		thunder.gameObject.AddComponent<AudioSource>();
		var times = new System.Collections.Generic.List<float>();
		for (int i = 0; i < 10000; i++) { Engine.Frame(); if (thunder.audio.played.Count > times.Count) times.Add(Time.time); }
		Assert.True(times.Count > 5);
		Assert.All(times.Zip(times.Skip(1), (a, b) => b - a), g => Assert.InRange(g, 7.99f, 30.03f));
	}

	/// <summary>
	/// Alpha stays 0 for the first 25 frames, half a second, and then rises 0.002 per frame, so 10
	/// frames later nine steps have been added.
	/// </summary>
	[Fact]
	public void H11_RainbowFadesInAfterHalfASecond()
	{
		var rainbow = Host.Add<Rainbow>("rainbow");
		var sprite = rainbow.gameObject.AddComponent<SpriteRenderer>();
		Engine.Frame(25);
		Assert.Equal(0f, sprite.color.a);
		Engine.Frame(10);
		Assert.Equal(0.002f * 9, sprite.color.a, 4);
	}

	/// <summary>
	/// _Cutoff swings between 0.1 and 0.8. _AlphaRange stays 0 until IsSelect is set, and then it
	/// swings between about 0 and Max, 0.5.
	/// </summary>
	[Fact]
	public void H12_ShaderValuesPingPong()
	{
		var shine = Host.Add<shiness>("shine");
		shine.gameObject.AddComponent<Renderer>();
		var alpha = shine.gameObject.AddComponent<TestAlpha>();
		alpha.Max = 0.5f;
		var cutoffs = Enumerable.Range(0, 100).Select(i => { Engine.Frame(); return Cutoff(shine); }).ToList();
		Assert.Equal((0.1f, 0.8f), (cutoffs.Min(), (float)System.Math.Round(cutoffs.Max(), 2)));
		Assert.Equal(0f, Cutoff(shine, "_AlphaRange"));
		alpha.IsSelect = true;
		var ranges = Enumerable.Range(0, 100).Select(i => { Engine.Frame(); return Cutoff(shine, "_AlphaRange"); }).ToList();
		Assert.True(ranges.Max() > 0.49f && ranges.Max() <= 0.5f && ranges.Min() < 0.02f);
	}

	/// <summary>
	/// Each script logs during a single frame that has a click and Space held. The patterns accept
	/// any of the random outcomes, and RandomObject must have turned off exactly one of its two
	/// objects.
	/// </summary>
	[Fact]
	public void H13_TestScriptsLogWhatTheyDo()
	{
		Host.Add<ProbabiltyTest>("probability");
		var rand = Host.Add<Rand>("rand");
		rand.Target = Host.Make("target", new Vector3(5, 0, 0)).transform;
		var random = Host.Add<RandomObject>("random");
		random.TestRandomObject = new[] { Host.Make("a"), Host.Make("b") };
		var moving = Host.Add<DeltaPosition>("moving");
		Host.Box("monster").AddComponent<MonstSound>();
		Host.Add<TestFog>("fog");
		Engine.Frame();
		moving.transform.position = new Vector3(1, 0, 0);
		string log = Host.Output(() => { Engine.Click(Vector3.zero); Engine.held.Add(KeyCode.Space); Engine.Frame(); });
		Assert.Matches("i'm [abcd]", log);
		Assert.Matches("inside sphere|not inside", log);
		Assert.Contains("(1.0, 0.0, 0.0)", log);
		Assert.Matches("(?m)^s\r?$", log);
		Assert.Contains("Main Camera (UnityEngine.Camera)", log);
		Assert.Single(random.TestRandomObject, o => !o.activeSelf);
	}

	/// <summary>
	/// Holding the left button spawns MyEffect at the cursor's world point with ClickHintRotate
	/// applied. At one every 0.15 s, 17 frames (0.34 s) give spawns at about 0, 0.15 and 0.30 s,
	/// three in all.
	/// </summary>
	[Fact]
	public void H14_HeldButtonSpawnsTheClickHintEveryFifteenHundredthsOfASecond()
	{
		var test = Host.Add<Test>("test");
		test.MyEffect = Host.Make("hint", tag: "hint", prefab: true);
		test.ClickHintRotate = new Vector3(0, 0, 45);
		camera.orthographic = false;
		Engine.Frame();
		Engine.mousePosition = camera.WorldToScreenPoint(new Vector3(0.2f, 0.1f, -9));
		Engine.held.Add(KeyCode.Mouse0);
		Engine.Frame(17);
		var hints = GameObject.FindGameObjectsWithTag("hint");
		Assert.Equal(3, hints.Length);
		Assert.True(hints[0].transform.position == new Vector3(0.2f, 0.1f, -9));
		Assert.Equal(45f, hints[0].transform.eulerAngles.z, 2);
	}
}
