/*
 * Exercises the waterfall scene's interaction scripts, each fact on a fresh scene. Most facts
 * place tagged boxes, click or hold at a world point through Engine, then count tagged objects
 * with Count or compare positions. Press holds the left button at a point for a number of frames,
 * releases it and runs one more frame, so the release takes effect before the fact asserts.
 * Several scripts keep static fields, such as correctClickTime, frogScare, OnBoat and eating,
 * which the facts reset or read across steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaterfallTests
{
	public WaterfallTests() { Host.Scene(); }

	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	static void Press(Vector3 at, int frames)
	{
		Engine.mousePosition = Camera.main.WorldToScreenPoint(at);
		Engine.held.Add(KeyCode.Mouse0);
		Engine.Frame(frames);
		// Clearing held also releases any other keys still held.
		Engine.held.Clear();
		Engine.Frame();
	}

	/// <summary>
	/// While the button is held over the waterfall, a stone sits under the cursor half a unit in
	/// front (z = -0.5). FollowPos copies x and y but keeps its own z of 7. Once the button is
	/// released, the stone is gone within two frames.
	/// </summary>
	[Fact]
	public void G1_PressOnTheWaterfallHoldsAStoneThatFollowsTheFinger()
	{
		Host.Box("waterfall", tag: "waterfall").transform.localScale = new Vector3(4, 4, 1);
		var maker = Host.Add<CreatStone>("maker");
		maker.Stone = Host.Make("stone", tag: "stone", prefab: true);
		var follower = Host.Add<FollowPos>("follower", new Vector3(0, 0, 7));
		Engine.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(1, 1, 0));
		Engine.held.Add(KeyCode.Mouse0);
		Engine.Frame(2);
		Assert.True(GameObject.FindGameObjectWithTag("stone").transform.position == new Vector3(1, 1, -0.5f));
		Assert.True(follower.transform.position == new Vector3(1, 1, 7));
		Engine.held.Clear();
		Engine.Frame(2);
		Assert.Equal(0, Count("stone"));
	}

	/// <summary>
	/// The generator keeps three Monst and two CorMonst in the 6 by 6 area. Each monster rises
	/// MonstSpeed × 0.02 = 0.02 per frame and is destroyed within 400 frames. With spawning stopped
	/// and the plain monsters removed, one correct click counts 1 and leaves the tree where it is.
	/// The second correct click moves the tree to x = 2 within 49 frames.
	/// </summary>
	[Fact]
	public void G2_GeneratorKeepsMonstersThatRiseAndTwoCorrectClicksMoveTheTree()
	{
		var area = Host.Box("area", tag: "area");
		area.transform.localScale = new Vector3(6, 6, 0.001f);
		var generator = Host.Add<Generator>("generator");
		generator.MidPos = area.transform;
		generator.numberOfCubes = 3;
		foreach (var tag in new[] { "Monst", "CorMonst" })
		{
			var monster = Host.Make(tag, tag: tag, prefab: true);
			monster.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
			var move = monster.AddComponent<MonstFixMove>();
			move.MonstSpeed = 1; move.TimeForDestroy = 0.5f;
			if (tag == "Monst") generator.cube = monster; else generator.CorrectMonst = monster;
		}
		var tree = Host.Add<ClearAndTreeMove>("tree");
		// correctClickTime is static, so it is zeroed before clicks are counted.
		MonstFixMove.correctClickTime = 0;
		Engine.Frame(4);
		Assert.Equal((3, 2), (Count("Monst"), Count("CorMonst")));
		var first = GameObject.FindGameObjectWithTag("Monst");
		float y = first.transform.position.y;
		Engine.Frame();
		Assert.Equal(y + 0.02f, first.transform.position.y, 4);
		Assert.True(Host.Until(() => first == null, 400));
		generator.numberOfCubes = 0;
		foreach (var m in GameObject.FindGameObjectsWithTag("Monst")) Object.Destroy(m);
		Engine.Frame();
		Engine.Click(GameObject.FindGameObjectWithTag("CorMonst").transform.position);
		Assert.Equal(1, MonstFixMove.correctClickTime);
		Assert.Equal(0f, tree.transform.position.x);
		Engine.Click(GameObject.FindGameObjectWithTag("CorMonst").transform.position);
		Engine.Frame(49);
		Assert.Equal(2f, tree.transform.position.x, 1);
	}

	/// <summary>
	/// With SettingTime 1, one second of idle time is 50 frames. The first 40 frames stay short of
	/// that, and holding Space for the next 40 keeps the bird at -2. The bird is still there 45
	/// frames after release, has left 10 frames later, and returns exactly to -2.
	/// </summary>
	[Fact]
	public void G3_IdleTimeSendsTheBirdOverTheWaterfallAndBack()
	{
		var bird = Host.Add<TestWaterFallBird>("bird");
		bird.Bird = bird.transform;
		bird.StartPosition = Host.Make("start", new Vector3(-2, 0, 0)).transform;
		bird.EndPosition = Host.Make("end", new Vector3(2, 0, 0)).transform;
		bird.SettingTime = 1; bird.SettingSpeed = 5;
		Engine.Frame(40);
		Engine.held.Add(KeyCode.Space);
		Engine.Frame(40);
		Engine.held.Clear();
		Engine.Frame(45);
		Assert.Equal(-2f, bird.transform.position.x);
		Engine.Frame(10);
		Assert.True(bird.transform.position.x > -2);
		Assert.True(Host.Until(() => bird.transform.position.x == -2));
	}

	/// <summary>
	/// Six clicks produce only five monsters, each at the click's x and y and at the spawner's z of
	/// 3. All of them are gone after 50 frames, one second, and then a click spawns one again.
	/// </summary>
	[Fact]
	public void G4_ClicksSpawnUpToFiveMonstersThatLiveOneSecond()
	{
		var spawner = Host.Box("spawner", new Vector3(0, 0, 3));
		spawner.transform.localScale = new Vector3(10, 10, 1);
		var spawn = spawner.AddComponent<TestWaterFallMonstSpawn>();
		spawn.curCam = Camera.main;
		spawn.WaterFallMonst = Host.Make("monster", tag: "monster", prefab: true);
		spawn.WaterFallMonst.AddComponent<TestWaterFallMonstUse>();
		for (int i = 0; i < 6; i++) Engine.Click(new Vector3(1, 2, 0));
		Assert.Equal(5, Count("monster"));
		Assert.True(GameObject.FindGameObjectWithTag("monster").transform.position == new Vector3(1, 2, 3));
		Engine.Frame(50);
		Assert.Equal(0, Count("monster"));
		Engine.Click(new Vector3(1, 2, 0));
		Assert.Equal(1, Count("monster"));
	}

	/// <summary>
	/// The fish takes the click's x and y but keeps the prefab's depth of 4 and its 30-degree turn.
	/// </summary>
	[Fact]
	public void G5_ClickSpawnsAFishWithThePrefabsDepthAndTurn()
	{
		var water = Host.Box("water").AddComponent<TestFishInteraction>();
		water.currntCamera = Camera.main;
		water.WaterFallFish = Host.Make("fish", new Vector3(0, 0, 4), "fish", true);
		water.WaterFallFish.transform.rotation = Quaternion.Euler(0, 30, 0);
		Engine.Click(new Vector3(0.2f, 0.3f, 0));
		var fish = GameObject.FindGameObjectWithTag("fish").transform;
		Assert.True(fish.position == new Vector3(0.2f, 0.3f, 4));
		Assert.Equal(30f, fish.eulerAngles.y, 2);
	}

	/// <summary>
	/// Neither frog moves until the player box appears over the first. The static frogScare then
	/// sends each frog onto its arc, the far one at x = 5 included, and the first plays its sound
	/// once. At frogspeed 25 the far frog advances 1 in x per frame and rises above its start.
	/// Moving its arc down to y = -20, below IfyouwantDestory of -10, destroys it but not the first
	/// frog.
	/// </summary>
	[Fact]
	public void G6_PlayerScaresEveryFrogOntoItsArc()
	{
		var frogs = new[] { 0, 5 }.Select(x =>
		{
			var frog = Host.Box("frog", new Vector3(x, 0, 0), trigger: true).AddComponent<ArcT>();
			frog.gameObject.AddComponent<AudioSource>();
			frog.TheArcStart = Host.Make("start", new Vector3(x, 0, 0));
			frog.TheArcEnd = Host.Make("end", new Vector3(x + 2, 0, 0));
			frog.frogspeed = 25;
			frog.IfyouwantDestory = -10;
			return frog;
		}).ToArray();
		Engine.Frame(3);
		Assert.True(frogs[1].transform.position == new Vector3(5, 0, 0));
		Host.Box("player", new Vector3(0, 1, 0), "Player");
		Engine.Frame();
		Assert.True(ArcT.frogScare);
		Assert.Single(frogs[0].audio.played);
		Assert.Equal(6f, frogs[1].transform.position.x, 3);
		Assert.True(frogs[1].transform.position.y > 0);
		Engine.Frame();
		Assert.Equal(7f, frogs[1].transform.position.x, 3);
		frogs[1].TheArcStart.transform.position = frogs[1].TheArcEnd.transform.position = new Vector3(5, -20, 0);
		Engine.Frame(2);
		Assert.True(frogs[1] == null && frogs[0] != null);
	}

	/// <summary>
	/// The player box is moved onto the frog. The frog plays jump and its sound once, and it is
	/// destroyed within 50 frames.
	/// </summary>
	[Fact]
	public void G7_FrogJumpsAwayWhenThePlayerComes()
	{
		var frog = Host.Box("frog", trigger: true).AddComponent<froganimation>();
		frog.gameObject.AddComponent<AudioSource>();
		frog.gameObject.AddComponent<Animation>().clip = new AnimationClip { name = "jump" };
		frog.frogjump = Host.Clip(1);
		Host.Box("player", new Vector3(3, 0, 0), "Player").transform.position = Vector3.zero;
		Engine.Frame();
		Assert.True(frog.animation.IsPlaying("jump") && frog.audio.played.Count == 1);
		Engine.Frame(50);
		Assert.True(frog == null);
	}

	/// <summary>
	/// After StartInteraction's first frame, holding A for three frames adds only one splash, two
	/// in all, each at the original splash's position.
	/// </summary>
	[Fact]
	public void G8_KeyASplashesWhereTheSplashStands()
	{
		var splash = Host.Make("splash", new Vector3(1, 2, 3), "splash");
		Host.Add<interaction>("interaction").waterSplin = splash;
		Host.Add<StartInteraction>("start");
		Engine.Frame();
		Engine.held.Add(KeyCode.A);
		Engine.Frame(3);
		Assert.Equal(2, Count("splash"));
		Assert.True(GameObject.FindGameObjectsWithTag("splash").All(s => s.transform.position == new Vector3(1, 2, 3)));
	}

	/// <summary>
	/// A click on the boat boards the player, who rides yder = 1 above it, and the boat's TIP
	/// object is destroyed. A trap click starts bloodmary just below start (y = 5), heading toward
	/// end. Once bloodmary is within 0.1 of end, the player is off the boat, and a further boat
	/// click boards again.
	/// </summary>
	[Fact]
	public void G9_BoardedPlayerRidesUntilTheTrapReachesItsEnd()
	{
		var boat = Host.Box("boat", new Vector3(2, 0, 0)).AddComponent<embark>();
		boat.player = Host.Make("player").transform;
		boat.yder = 1;
		boat.TIP = Host.Make("tip");
		var trap = Host.Box("trap", new Vector3(-2, 0, 0)).AddComponent<justmove>();
		trap.bloodmary = Host.Make("bloodmary").transform;
		trap.start = new Vector3(0, 5, 0); trap.end = new Vector3(0, 1, 0); trap.speed = 0.5f;
		trap.TIP = Host.Make("tip2");
		Engine.Click(boat.transform.position);
		boat.transform.position = new Vector3(3, 0, 0);
		Engine.Frame();
		Assert.True(boat.player.position == new Vector3(3, 1, 0) && embark.OnBoat && boat.TIP == null);
		Engine.Frame(200);
		Engine.Click(trap.transform.position);
		Assert.InRange(trap.bloodmary.position.y, 4.9f, 4.99f);
		Assert.True(Host.Until(() => !embark.OnBoat));
		Assert.True(Vector3.Distance(trap.bloodmary.position, trap.end) <= 0.1f);
		Engine.Click(boat.transform.position);
		Assert.True(embark.OnBoat);
	}

	/// <summary>
	/// The grass rises toward grassend until the food is clicked and then stops. The click moves
	/// the food to the hand, plays its sound once and draws the sheep away from x = -3. A home
	/// click brings the sheep within 1.5 of the pen in 200 frames. eating and del are static, so
	/// they are reset first.
	/// </summary>
	[Fact]
	public void G10_FoodDrawsTheSheepAndTheHomeCallSendsItBack()
	{
		var grass = Host.Add<growup>("grass");
		grass.grass = grass.transform;
		grass.grassend = new Vector3(0, 1, 0);
		var food = Host.Box("food", new Vector3(3, 0, 0)).AddComponent<eatandfollow>();
		food.gameObject.AddComponent<AudioSource>();
		food.sheep2 = Host.Make("sheep", new Vector3(-3, 0, 0));
		food.hand = Host.Make("hand", new Vector3(3, 2, 0)).transform;
		var home = Host.Box("home", new Vector3(0, -3, 0)).AddComponent<sheepgohome>();
		home.gameObject.AddComponent<AudioSource>();
		home.sheep = food.sheep2.transform;
		home.home = Host.Make("pen", new Vector3(-6, -3, 0)).transform;
		home.sheepspeed = 5;
		eatandfollow.eating = eatandfollow.del = false;
		Engine.Frame(10);
		Assert.True(grass.transform.position.y > 0);
		Engine.Click(food.transform.position);
		float grassY = grass.transform.position.y;
		Engine.Frame(10);
		Assert.True(grass.transform.position.y == grassY && food.transform.position == new Vector3(3, 2, 0) && food.audio.played.Count == 1);
		Assert.True(food.sheep2.transform.position.x > -3);
		Engine.Click(home.transform.position);
		Engine.Frame(200);
		Assert.True(Vector3.Distance(home.sheep.position, home.home.position) < 1.5f);
	}

	/// <summary>
	/// A second tree click drops no second fruit. The light clip is not playing right after the
	/// clicks but is by 30 frames later. A click on the fruit turns on its gravity.
	/// </summary>
	[Fact]
	public void G11_ClickedTreeDropsOneFruitThatFallsWhenClicked()
	{
		var tree = Host.Box("tree", new Vector3(0, 2, 0));
		tree.AddComponent<Animation>();
		tree.AddComponent<treeheavymove>().heavyuse = Host.Clip(0.5f);
		var drop = tree.AddComponent<fruitfalldown>();
		drop.fruit = Host.Make("fruit", tag: "fruit", prefab: true);
		drop.fruit.AddComponent<Collider>();
		drop.fruit.AddComponent<Rigidbody>().useGravity = false;
		drop.fruit.AddComponent<TestClickFruit>();
		Engine.Click(tree.transform.position);
		Engine.Click(tree.transform.position);
		var fruits = GameObject.FindGameObjectsWithTag("fruit");
		Assert.Single(fruits);
		Assert.False(tree.animation.IsPlaying("light"));
		Engine.Frame(30);
		Assert.True(tree.animation.IsPlaying("light"));
		fruits[0].transform.position = new Vector3(4, 0, 0);
		Engine.Click(fruits[0].transform.position);
		Assert.True(fruits[0].rigidbody.useGravity);
	}

	/// <summary>
	/// A click sets an upward velocity of 2. A second click at y = 2, still below flyinsky of 100,
	/// gives the same 2 and does not add to it.
	/// </summary>
	[Fact]
	public void G12_ClickPushesTheFlyerUpOnlyBelowItsCeiling()
	{
		var flyer = Host.Add<flyman>("flyer");
		flyer.gameObject.AddComponent<Rigidbody>();
		flyer.flyinsky = 100; flyer.youflyflyfly = 1;
		Engine.Click(new Vector3(3, 3, 0));
		Assert.Equal(2f, flyer.rigidbody.velocity.y, 3);
		flyer.transform.position = new Vector3(0, 2, 0);
		Engine.Click(new Vector3(3, 3, 0));
		Assert.Equal(2f, flyer.rigidbody.velocity.y, 3);
	}

	/// <summary>
	/// A z shift of 0.5 leaves the rigidbody dynamic, while x = 2 with z = 1.5 makes it kinematic.
	/// </summary>
	[Fact]
	public void G13_IceBecomesKinematicOnceMovedInBothXAndZ()
	{
		var ice = Host.Add<absolute>("ice");
		ice.gameObject.AddComponent<Rigidbody>();
		Engine.Frame();
		ice.transform.position = new Vector3(2, 0, 0.5f);
		Engine.Frame();
		Assert.False(ice.rigidbody.isKinematic);
		ice.transform.position = new Vector3(2, 0, 1.5f);
		Engine.Frame();
		Assert.True(ice.rigidbody.isKinematic);
	}

	/// <summary>
	/// An untagged box inside the trigger does nothing. Once it is tagged Player, moved out and
	/// back in, the flying object is destroyed and the trigger's own object stays.
	/// </summary>
	[Fact]
	public void G14_PlayerEnteringDestroysTheFlyer()
	{
		var dead = Host.Box("dead", trigger: true).AddComponent<flydead>();
		dead.flying = Host.Make("flying");
		var stranger = Host.Box("stranger");
		Engine.Frame();
		Assert.True(dead.flying != null);
		stranger.tag = "Player";
		stranger.transform.position = new Vector3(5, 0, 0);
		Engine.Frame();
		stranger.transform.position = Vector3.zero;
		Engine.Frame(2);
		Assert.True(dead.flying == null && dead != null);
	}

	/// <summary>
	/// At y = 17 the konjaku audio is on and the valley sound has not played. At 17.1 the konjaku
	/// audio goes off and the valley sound plays once.
	/// </summary>
	[Fact]
	public void G15_ValleyCallPlaysAboveTheCliff()
	{
		var valley = Host.Add<valley_play>("valley");
		valley.gameObject.AddComponent<AudioSource>();
		valley.konjaku = Host.Make("konjaku");
		valley.konjaku.AddComponent<AudioSource>().enabled = false;
		valley.player = Host.Make("player", new Vector3(0, 17, 0)).transform;
		Engine.Frame();
		Assert.True(valley.konjaku.audio.enabled && valley.audio.played.Count == 0);
		valley.player.position = new Vector3(0, 17.1f, 0);
		Engine.Frame();
		Engine.Frame();
		Assert.True(!valley.konjaku.audio.enabled && valley.audio.played.Count == 1);
	}

	/// <summary>
	/// The call is on only with the boat at (2, 0), between Gibbonfirst 1 and GibbonSecond 3. It is
	/// off at x = 4, at (2, -2), whose y is below Gibbontried of -1, and at x = 0.
	/// </summary>
	[Fact]
	public void G16_GibbonCallsOnlyWhileTheBoatIsInItsWindow()
	{
		var gibbon = Host.Add<Gibbon>("gibbon");
		gibbon.gameObject.AddComponent<AudioSource>();
		gibbon.slipboat = Host.Make("boat").transform;
		gibbon.Gibbonfirst = 1; gibbon.GibbonSecond = 3; gibbon.Gibbontried = -1;
		foreach (var (at, on) in new[] { (new Vector3(2, 0, 0), true), (new Vector3(4, 0, 0), false), (new Vector3(2, -2, 0), false), (new Vector3(0, 0, 0), false) })
		{
			gibbon.slipboat.position = at;
			Engine.Frame();
			Assert.Equal(on, gibbon.audio.enabled);
		}
	}

	/// <summary>
	/// Each frame covers pipespeed × 0.02, a tenth of the remaining gap: 0 + 10 × 0.1 = 1, then 1 +
	/// 9 × 0.1 = 1.9.
	/// </summary>
	[Fact]
	public void G17_PipeEasesToItsEnd()
	{
		var pipe = Host.Add<pipe>("pipe");
		pipe.End = new Vector3(10, 0, 0);
		pipe.pipespeed = 5;
		Engine.Frame();
		Assert.Equal(1f, pipe.transform.position.x, 3);
		Engine.Frame();
		Assert.Equal(1.9f, pipe.transform.position.x, 3);
	}

	/// <summary>
	/// With the player near the stone the rabbit goes to Hide, and once the player moves away it
	/// returns to Here. A click then sets timeScale to 0.
	/// </summary>
	[Fact]
	public void G18_RabbitHidesFromThePlayerAndAClickPausesTime()
	{
		var stone = Host.Box("stone", trigger: true).AddComponent<StoneCollider>();
		stone.rabbit = Host.Make("rabbit").transform;
		stone.Hide = Host.Make("hide", new Vector3(0, -2, 0)).transform;
		stone.Here = Host.Make("here", new Vector3(0, 1, 0)).transform;
		var player = Host.Box("player", new Vector3(0.5f, 0, 0), "Player");
		Assert.True(Host.Until(() => stone.rabbit.position == stone.Hide.position, 100));
		player.transform.position = new Vector3(5, 0, 0);
		Assert.True(Host.Until(() => stone.rabbit.position == stone.Here.position, 100));
		Engine.Click(Vector3.zero);
		Assert.Equal(0f, Time.timeScale);
	}

	/// <summary>
	/// Holding on the tree for 50 frames turns it from 60 degrees to between 20 and 25. The bridge
	/// stays solid until a one-frame press on it makes its collider a trigger.
	/// </summary>
	[Fact]
	public void G19_HoldingTheTreeRaisesItAndTheBridgeGivesWay()
	{
		var click = Host.Add<Click>("click");
		click.CurrentUseCamera = Camera.main;
		click.TargetTree = Host.Box("tree", tag: "tree").transform;
		click.TargetTree.rotation = Quaternion.Euler(0, 0, 60);
		click.Brige = Host.Box("bridge", new Vector3(3, 0, 0), "brige").transform;
		Press(Vector3.zero, 50);
		Assert.InRange(click.TargetTree.eulerAngles.z, 20f, 25f);
		Assert.False(click.Brige.collider.isTrigger);
		Press(new Vector3(3, 0, 0), 1);
		Assert.True(click.Brige.collider.isTrigger);
	}

	/// <summary>
	/// After 150 frames the boat cruises toward -100 at 0.02 per frame. Holding the button over the
	/// fog for 60 frames turns the emitter on, and the boat nearly stops. Releasing turns emission
	/// off on the next frame.
	/// </summary>
	[Fact]
	public void G20_FogHeldSlowsTheBoatAndReleasedLetsItSpeedUp()
	{
		var fog = Host.Box("fog").AddComponent<Fog>();
		fog.FogEffect = Host.Make("effect");
		fog.FogEffect.AddComponent<ParticleEmitter>().emit = false;
		var boat = Host.Add<Scene03Boat>("boat", new Vector3(-5, 0, 0));
		boat.Fog = fog.FogEffect;
		boat.targetPos = new Vector3(-100, 0, 0);
		boat.SettingMaxSpeed = 1;
		Engine.Frame(150);
		float x = boat.transform.position.x;
		Engine.Frame();
		Assert.Equal(-0.02f, boat.transform.position.x - x, 3);
		Engine.mousePosition = Camera.main.WorldToScreenPoint(Vector3.zero);
		Engine.held.Add(KeyCode.Mouse0);
		Engine.Frame(60);
		Assert.True(fog.FogEffect.particleEmitter.emit);
		x = boat.transform.position.x;
		Engine.Frame();
		Assert.InRange(boat.transform.position.x - x, -0.001f, 0.001f);
		Engine.held.Clear();
		Engine.Frame();
		Assert.False(fog.FogEffect.particleEmitter.emit);
	}
}
