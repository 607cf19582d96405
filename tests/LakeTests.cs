/*
 * Checks the lake-level scripts in a simulated scene, where each test starts with Host.Scene,
 * wires components by hand, then drives them with Engine.Click and Engine.Frame. Lake builds a
 * Level_1_Manager with prefab splash, fish and flower objects, its clips and audio sources. Area
 * places a tagged collider to click on. Flyer gives a bird a renderer and an AnimationControl
 * texture cycle, and Flips counts how often that texture changes. Static counters such as
 * SplinAmount outlive a test, so every test that reads them sets them first.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class LakeTests
{
	/// <summary>
	/// Builds a clickable lake manager whose prefabs are tagged, so a test can count the copies it
	/// spawns with FindGameObjectsWithTag.
	/// </summary>
	static Level_1_Manager Lake()
	{
		Host.Scene();
		var lake = Host.Add<Level_1_Manager>("manager");
		lake.gameObject.AddComponent<AudioSource>();
		lake.waterSplin = Host.Make("splash", tag: "splash", prefab: true);
		lake.fish = Host.Make("fish", tag: "fish", prefab: true);
		lake.Flower = Host.Make("flower", tag: "flower", prefab: true);
		lake.Flower.AddComponent<CountObjectDestroy>();
		lake.FlowerSpawnPos = Host.Make("flowerPos", new Vector3(0, 5, 0)).transform;
		lake.WindSound = Host.Make("wind");
		lake.WindSound.AddComponent<AudioSource>();
		// The eagle clip gets a length of 1; B2 expects a second mountain click within that second
		// to be ignored.
		lake.Stone_On_Water = new AudioClip(); lake.Wood_Boat_Sound = new AudioClip(); lake.Eagle_Far_Mountain = new AudioClip { length = 1 };
		// Both counters are static and shared by all tests, so they are zeroed here rather than
		// relying on a fresh scene.
		Level_1_Manager.SplinAmount = 0;
		Level_1_Manager.FlowerControll = 0;
		return lake;
	}

	/// <summary>
	/// The area object's name and tag are both the given string, and it gets a collider so a click
	/// at its position hits it.
	/// </summary>
	static void Area(string tag, Vector3 position) => Host.Make(tag, position, tag).AddComponent<Collider2D>();

	/// <summary>
	/// Prepares an existing object as an animated flyer cycling through blank 1x1 textures, one
	/// step every 0.1 s.
	/// </summary>
	static AnimationControl Flyer(GameObject bird, int textures = 3)
	{
		bird.AddComponent<Renderer>();
		var flight = bird.AddComponent<AnimationControl>();
		flight.textures = Enumerable.Range(0, textures).Select(i => new Texture2D(1, 1)).ToArray();
		flight.repeatTime = 0.1f;
		// With isDestroy false the flyer is not removed by its own lifetime, so the test's own
		// script decides when it goes.
		flight.isDestroy = false;
		return flight;
	}

	/// <summary>How often the texture changes in the next frames.</summary>
	static int Flips(GameObject bird, int frames)
	{
		int flips = 0;
		for (int i = 0; i < frames; i++)
		{
			// Textures are compared by reference, so a flip counts only when a different Texture2D
			// instance is assigned.
			var was = bird.renderer.material.mainTexture;
			Engine.Frame();
			if (bird.renderer.material.mainTexture != was) flips++;
		}
		return flips;
	}

	[Fact]
	public void B1_LakeTapSplashesAtMostTwiceAndSometimesAFish()
	{
		var lake = Lake();
		Area("lakeFix", new Vector3(1, 1, 0));
		// A fixed seed makes the random fish spawns repeat from run to run.
		Random.seed = 7;
		Engine.Click(new Vector3(1, 1, 0));
		Engine.Click(new Vector3(1, 1, 0));
		Engine.Click(new Vector3(1, 1, 0));
		var splashes = GameObject.FindGameObjectsWithTag("splash");
		// Three clicks give only two splashes, so the manager caps live splashes at two through
		// SplinAmount.
		Assert.Equal(2, splashes.Length);
		// Each splash is expected 0.1 above the click, which lands at y 1.
		Assert.Equal(1.1f, splashes[0].transform.position.y, 3);
		Assert.Equal(new AudioClip[] { lake.Stone_On_Water, lake.Stone_On_Water }, lake.audio.played);
		// Zeroing SplinAmount before each click lifts the cap. At least one fish is expected, and
		// fewer fish than splashes, so not every splash brings a fish.
		for (int i = 0; i < 40; i++) { Level_1_Manager.SplinAmount = 0; Engine.Click(new Vector3(1, 1, 0)); }
		Assert.InRange(GameObject.FindGameObjectsWithTag("fish").Length, 1, GameObject.FindGameObjectsWithTag("splash").Length - 1);
	}

	[Fact]
	public void B1_SplashGoesAfterItsTimeAndFreesItsPlace()
	{
		Host.Scene();
		// Starting at 2 and expecting 1 shows that a removed splash gives back one place in the
		// shared count.
		Level_1_Manager.SplinAmount = 2;
		var splash = Host.Add<waterSplinDestroy>("splash");
		splash.timeCount = 30;
		// Runs up to 500 frames with a 2 ms sleep after each, stopping as soon as the splash has
		// been destroyed.
		for (int i = 0; i < 500 && splash != null; i++) { Engine.Frame(); Thread.Sleep(2); }
		Assert.True(splash == null);
		Assert.Equal(1, Level_1_Manager.SplinAmount);
	}

	[Fact]
	public void B2_BoatMountainTreeAndWindSounds()
	{
		var lake = Lake();
		Area("boat", new Vector3(-2, 0, 0));
		Area("FarMountain", new Vector3(0, 2, 0));
		Area("tree", new Vector3(2, 0, 0));
		Engine.Click(new Vector3(-2, 0, 0));
		Assert.Same(lake.Wood_Boat_Sound, lake.audio.played.Last());
		Engine.Click(new Vector3(0, 2, 0));
		Engine.Click(new Vector3(0, 2, 0));
		// Two quick mountain clicks play the eagle call once.
		Assert.Single(lake.audio.played, lake.Eagle_Far_Mountain);
		// 50 frames is one second at the 0.02 s step that B8 implies, matching the eagle clip
		// length of 1, after which the call may play again.
		Engine.Frame(50);
		Engine.Click(new Vector3(0, 2, 0));
		Assert.Equal(2, lake.audio.played.Count(c => c == lake.Eagle_Far_Mountain));
		Engine.Click(new Vector3(2, 0, 0));
		Engine.Click(new Vector3(2, 0, 0));
		var flowers = GameObject.FindGameObjectsWithTag("flower");
		// Two tree clicks leave one flower, spawned at FlowerSpawnPos with y 5.
		Assert.Single(flowers);
		Assert.Equal(5f, flowers[0].transform.position.y);
		Object.Destroy(flowers[0]);
		// Destroy takes effect at the end of the frame, so a frame runs before the next click may
		// spawn a replacement.
		Engine.Frame();
		Engine.Click(new Vector3(2, 0, 0));
		Assert.Single(GameObject.FindGameObjectsWithTag("flower"));
		while (Time.time < 4.9f) Engine.Frame();
		Assert.False(lake.WindSound.audio.isPlaying);
		Engine.Frame(10);
		Assert.True(lake.WindSound.audio.isPlaying);
	}

	[Fact]
	public void B3_BirdFliesToTheTreeChirpsAndLeavesOnClick()
	{
		Host.Scene();
		var bird = Host.Make("bird");
		bird.AddComponent<Collider>();
		var flight = Flyer(bird);
		flight.isDestroy = false;
		var test = bird.AddComponent<TestBird>();
		test.bird = bird.transform;
		test.BirdStopPos = Host.Make("stop", new Vector3(2, 0, 0)).transform;
		test.BirdLeavePos = Host.Make("leave", new Vector3(4, 3, 0)).transform;
		test.OriginPos = Host.Make("origin").transform;
		test.BirdMoveSpeed = test.BirdLeaveSpeed = 10;
		test.SettingTime = 1;
		test.Wings = Host.Add<AudioSource>("wings");
		test.Chirp = Host.Add<AudioSource>("chirp");
		test.birdStop = new Texture2D(1, 1);
		// 49 frames is 0.98 s, still inside SettingTime of 1, so the bird has not left x 0 yet.
		Engine.Frame(49);
		Assert.Equal(0f, bird.transform.position.x);
		Engine.Frame(100);
		Assert.True(test.Wings.isPlaying && test.Chirp.isPlaying);
		Assert.Same(test.birdStop, bird.renderer.material.mainTexture);
		Engine.Frame(20);
		Assert.Same(test.birdStop, bird.renderer.material.mainTexture);
		Engine.Frame(230);
		Assert.Equal(2, test.Chirp.played.Count);
		Engine.Click(bird.transform.position);
		Engine.Frame(3);
		Assert.NotSame(test.birdStop, bird.renderer.material.mainTexture);
		// repeatTime 0.1 is five frames per texture at 0.02 s a frame, so eight frames hold one or
		// two changes depending on phase.
		Assert.InRange(Flips(bird, 8), 1, 2);
		Engine.Frame(100);
		Assert.True(bird.transform.position.x < 2);
		// The wing sound is expected three times over the whole flight: arriving, and again after
		// the click.
		Assert.Equal(3, test.Wings.played.Count);
	}

	[Fact]
	public void B4_SceneBirdRestsThenLeavesOnClickAndIsCounted()
	{
		Host.Scene();
		var bird = Host.Make("bird", new Vector3(-1, 0, 0));
		bird.AddComponent<Collider>();
		Flyer(bird);
		var fly = bird.AddComponent<Scene01birdfly>();
		fly.Scene01End = new Vector3(1, 1, 0);
		fly.BirdStop = new Texture2D(1, 1);
		// birdamount is a static count of live birds; the test expects the bird's removal to bring
		// it from 1 to 0.
		birdflystayfly.birdamount = 1;
		Engine.Frame(250);
		// After 250 frames (5 s) the bird, started at x -1, is expected within 0.03 of the origin.
		Assert.True(Vector3.Distance(bird.transform.position, Vector3.zero) < 0.03f);
		Engine.Frame(20);
		Assert.Same(fly.BirdStop, bird.renderer.material.mainTexture);
		Engine.Click(bird.transform.position);
		Assert.InRange(Flips(bird, 8), 1, 2);
		Engine.Frame(600);
		Assert.True(bird == null);
		Assert.Equal(0, birdflystayfly.birdamount);
	}

	[Fact]
	public void B5_ClickSpawnsOneEagleUntilItReachesTheEnd()
	{
		Host.Scene();
		var fly = Host.Add<birdfly>("mountain");
		fly.gameObject.AddComponent<Collider>();
		fly.gameObject.AddComponent<AudioSource>();
		fly.eagle_near_sound = new AudioClip();
		fly.eagle = Host.Make("eagle", tag: "eagle", prefab: true);
		fly.eagle.AddComponent<birdflydistance>().birdEnd = new Vector3(0, 1, 0);
		// A second click while an eagle is alive neither spawns another nor replays the near
		// sound.
		Engine.Click(Vector3.zero);
		Engine.Click(Vector3.zero);
		Assert.Single(GameObject.FindGameObjectsWithTag("eagle"));
		Assert.Single(fly.audio.played);
		// 400 frames is 8 s, enough for the eagle to reach birdEnd and be removed, which frees the
		// next click to spawn again.
		Engine.Frame(400);
		Assert.Empty(GameObject.FindGameObjectsWithTag("eagle"));
		Engine.Click(Vector3.zero);
		Assert.Single(GameObject.FindGameObjectsWithTag("eagle"));
	}

	[Fact]
	public void B6_IdleTimeSpawnsOneBirdAndInputRestartsTheCount()
	{
		Host.Scene();
		var stay = Host.Add<birdflystayfly>("stay");
		stay.bird = Host.Make("bird", tag: "bird", prefab: true);
		// The prefab's animation is switched off here so the test can check that the spawned copy
		// has it switched back on.
		Flyer(stay.bird).enabled = false;
		stay.start = Host.Make("start", new Vector3(1, 2, 3)).transform;
		stay.time = 1;
		stay.RotateAngle = new Vector3(0, 90, 0);
		Engine.Frame(40);
		// Holding a key for one frame counts as input and restarts the idle timer of time 1.
		Engine.held.Add(KeyCode.A);
		Engine.Frame();
		Engine.held.Clear();
		Engine.Frame(40);
		Assert.Empty(GameObject.FindGameObjectsWithTag("bird"));
		// The bird appears between 40 and 60 frames (0.8 to 1.2 s) after the key press, past the
		// one-second idle time.
		Engine.Frame(20);
		var birds = GameObject.FindGameObjectsWithTag("bird");
		Assert.Single(birds);
		Assert.True(birds[0].transform.position == new Vector3(1, 2, 3));
		Assert.Equal(90f, birds[0].transform.eulerAngles.y, 2);
		Assert.True(birds[0].GetComponent<AnimationControl>().enabled);
		// With a bird already out, another 100 idle frames do not spawn a second one.
		Engine.Frame(100);
		Assert.Single(GameObject.FindGameObjectsWithTag("bird"));
	}

	[Fact]
	public void B7_FallingRockPlaysAgainAfterARandomWait()
	{
		Host.Scene();
		var manager = Host.Add<Level_2_Manager>("manager");
		manager.gameObject.AddComponent<AudioSource>();
		// With a clip length of 1 and MaxTime 3, each gap between plays must lie from the clip
		// length up to about MaxTime.
		manager.FallingRock = new AudioClip { length = 1 };
		manager.MaxTime = 3;
		var times = new System.Collections.Generic.List<float>();
		for (int i = 0; i < 1000; i++)
		{
			Engine.Frame();
			// A play is recorded at the scene time of the frame in which the played list grew.
			if (manager.audio.played.Count > times.Count) times.Add(Time.time);
		}
		var gaps = times.Zip(times.Skip(1), (a, b) => b - a).ToList();
		// The upper bound 3.03 allows a frame or so past MaxTime; the spread check below proves
		// the waits are not all equal.
		Assert.All(gaps, g => Assert.InRange(g, 0.99f, 3.03f));
		Assert.True(gaps.Max() - gaps.Min() > 0.1f);
	}

	[Fact]
	public void B8_ParticleIsDestroyedAfterItsLifeTime()
	{
		Host.Scene();
		var particle = Host.Add<ParticleControl>("particle");
		particle.lifeTime = 1;
		// A lifeTime of 1 survives 50 frames but not 51, which fixes the frame step at 0.02 s used
		// by timings elsewhere.
		Engine.Frame(50);
		Assert.True(particle != null);
		Engine.Frame();
		Assert.True(particle == null);
	}
}
