/*
 * Drives the game's scene-flow scripts through the stub engine. Each test builds a fresh scene
 * with Host, sets the fields a scene would set, runs frames with Engine.Frame or Host.Until, and
 * asserts on loaded levels, static flags, camera values, animations and material values. Several
 * scripts talk through static fields such as ToNext.BlackScreenToNext and TIPuse.cutoffcheck,
 * which outlive a scene, so several tests set them before running frames.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class FlowTests
{
	/// <summary>
	/// Tagged Player and given a collider; the untagged stranger in F4 differs from it only by its
	/// tag.
	/// </summary>
	static GameObject Player(Vector3 at) { var p = Host.Make("player", at, "Player"); p.AddComponent<Collider>(); return p; }

	[Fact]
	public void F1_CurtainFadesInThenToBlackAndLoadsTheNextScene()
	{
		Host.Scene();
		var curtain = Host.Add<Curtain>("curtain");
		curtain.gameObject.AddComponent<Renderer>().material.color = Color.black;
		curtain.Betascenenumber = 5;
		curtain.changecolorspd = 10;
		// 460 frames at the stub's Time.deltaTime of 0.02 s make 9.2 s of scaled time for the fade
		// in.
		Engine.Frame(460);
		Assert.True(curtain.renderer.material.color.a <= 0.01f);
		ToNext.BlackScreenToNext = true;
		// Setting the static flag starts the fade to black; Host.Until waits up to 1000 frames for
		// level 5 to load.
		Assert.True(Host.Until(() => Application.loadedLevel == 5));
		Assert.True(curtain.renderer.material.color.a >= 0.95f);
	}

	[Fact]
	public void F2_WithTheHerbTakenTheCameraWidensToTwelveThenBlacksOut()
	{
		var camera = Host.Scene();
		camera.orthographicSize = 7;
		var level = camera.gameObject.AddComponent<Level_4_Manager>();
		level.Herb = Host.Make("herb");
		ToNext.BlackScreenToNext = false;
		Engine.Frame(10);
		Assert.Equal(7f, camera.orthographicSize);
		level.Herb.SetActive(false);
		Engine.Frame(100);
		// Precision 1 compares to one decimal place, so the widening is checked partway through,
		// before it reaches 12.
		Assert.Equal(9f, camera.orthographicSize, 1);
		Assert.True(Host.Until(() => ToNext.BlackScreenToNext));
		Assert.InRange(camera.orthographicSize, 12f, 12.03f);
	}

	[Fact]
	public void F3_LoadingScreenWaitsThenFadesAndLoads()
	{
		var camera = Host.Scene();
		var loading = camera.gameObject.AddComponent<newLoading>();
		loading.Betascenenumber = 2; loading.nexttime = 1; loading.changecolor = 10;
		loading.color2 = Color.white;
		Engine.Frame(50);
		Assert.Equal(0f, camera.backgroundColor.a);
		// At most 60 frames here, so the wait of nexttime 1 and the fade must fit in 60 × 0.02 =
		// 1.2 s.
		Assert.True(Host.Until(() => Application.loadedLevel == 2, 60));
		loading.UseAnimation = true;
		loading.OpenAnimation = Host.Clip(2);
		// Start runs again by message so the script rereads UseAnimation and OpenAnimation; the
		// background is cleared so the next checks see only the new fade.
		loading.SendMessage("Start");
		camera.backgroundColor = Color.clear;
		// 99 frames are 1.98 s, just short of the 2 s clip, and 3 more frames reach 2.04 s, past
		// its end.
		Engine.Frame(99);
		Assert.Equal(0f, camera.backgroundColor.a);
		Engine.Frame(3);
		Assert.True(camera.backgroundColor.a > 0);
	}

	[Fact]
	public void F4_PlayerEnteringATriggerLoadsItsLevel()
	{
		Host.Scene();
		var doors = new Component[] { Host.Add<ChangeScene>("a", new Vector3(0, 0, 0)), Host.Add<ChangeToNext>("b", new Vector3(5, 0, 0)), Host.Add<restartTrigger>("c", new Vector3(10, 0, 0)) };
		((ChangeScene)doors[0]).SceneNum = 3; ((ChangeToNext)doors[1]).LevelNumber = 4; ((restartTrigger)doors[2]).LevelNum = 6;
		// The stranger rests at y 0 and the player at y 5, so neither overlaps a door while parked
		// at x 20.
		var stranger = Host.Make("stranger", new Vector3(20, 0, 0), "Untagged");
		stranger.AddComponent<Collider>();
		var player = Player(new Vector3(20, 5, 0));
		foreach (var (door, level) in new[] { (doors[0], 3), (doors[1], 4), (doors[2], 6) })
		{
			// Each door gets its trigger collider only in its own turn.
			door.gameObject.AddComponent<Collider>().isTrigger = true;
			stranger.transform.position = door.transform.position;
			int before = Application.loadedLevel;
			Engine.Frame(2);
			// An untagged collider on the trigger must leave the level unchanged.
			Assert.Equal(before, Application.loadedLevel);
			stranger.transform.position = new Vector3(20, 0, 0);
			player.transform.position = door.transform.position;
			Engine.Frame(2);
			Assert.Equal(level, Application.loadedLevel);
			player.transform.position = new Vector3(20, 5, 0);
		}
	}

	[Fact]
	public void F5_PlayerWithinSpacingSetsBlackNext()
	{
		Host.Scene();
		var next = Host.Add<NewChangeToNext>("exit");
		// The player starts 3 units away, outside Spacing 2, then moves to 1.5, inside it.
		next.player = Host.Make("player", new Vector3(3, 0, 0)).transform;
		next.Spacing = 2;
		Engine.Frame();
		Assert.False(NewChangeToNext.blacknext);
		next.player.position = new Vector3(1.5f, 0, 0);
		Engine.Frame();
		Assert.True(NewChangeToNext.blacknext);
	}

	[Fact]
	public void F6_LoadingItsSceneSetsStartLevel()
	{
		Host.Scene();
		Host.Add<OnLoadingThis>("loader").SceneID = 2;
		OnLoadingThis.StartLevel = false;
		// Level 1 does not match SceneID 2, so the flag must stay false.
		Application.LoadLevel(1);
		Engine.Frame(2);
		Assert.False(OnLoadingThis.StartLevel);
		Application.LoadLevel(2);
		Engine.Frame(2);
		Assert.True(OnLoadingThis.StartLevel);
	}

	[Fact]
	public void F7_LoadingALevelResetsThePuzzleFlags()
	{
		Host.Scene();
		Host.Add<ResetValueManager>("reset");
		// The chained assignment sets all six static flags to true; one frame without a load must
		// keep them.
		catchthisstone.checkstone = flystone.flystone1 = PullPOLE.mission2clean = PullPOLE.rope1 = GoONBoat._BoatingState = bellring._CanPullBoat = true;
		Engine.Frame();
		Assert.True(PullPOLE.mission2clean);
		Application.LoadLevel(1);
		Engine.Frame();
		Assert.False(catchthisstone.checkstone || flystone.flystone1 || PullPOLE.mission2clean || PullPOLE.rope1 || GoONBoat._BoatingState || bellring._CanPullBoat);
	}

	[Fact]
	public void F8_FrameRateAndAspectAreSet()
	{
		var camera = Host.Scene();
		Host.Add<Set60Fps>("fps");
		Host.Add<ScreenResolution>("aspect");
		Engine.Frame();
		// 1.6 is the stub's 960 / 600 screen ratio.
		Assert.Equal((60, 1.6f), (Application.targetFrameRate, camera.aspect));
	}

	[Fact]
	public void F9_FishermanSitsWaitsForABiteReelsAndWalksBackWithTheCatch()
	{
		Host.Scene();
		var fisher = Host.Add<CutSceneMove>("fisher");
		fisher.gameObject.AddComponent<Animation>();
		fisher.SettingPos = new Vector3(2, 5, 0);
		fisher.SettingBackPos = new Vector3(-2, 0, 0);
		fisher.Speed = 5;
		Engine.Frame();
		Assert.True(fisher.animation.IsPlaying("walk"));
		Assert.True(Host.Until(() => fisher.animation.IsPlaying("sit")));
		Assert.Equal(0f, fisher.transform.position.y);
		fisher.SendMessage("SitFinish", 3);
		Assert.True(fisher.animation.IsPlaying("fishing"));
		TIPuse.cutoffcheck = 0;
		// Each frame also sleeps 10 ms, so the wait lasts at most 800 frames and about 8 s of real
		// time.
		for (int i = 0; i < 800 && TIPuse.cutoffcheck != 1; i++) { Engine.Frame(); Thread.Sleep(10); }
		Assert.Equal(1, TIPuse.cutoffcheck);
		int seed = 0;
		// Finds the first seed whose first Random.Range(0, 100) is 80 or more, then reseeds with
		// it so the next draw repeats that value for the click.
		do Random.seed = ++seed; while (Random.Range(0, 100) < 80);
		Random.seed = seed;
		Engine.Click(Vector3.zero);
		Assert.Equal(2, TIPuse.cutoffcheck);
		Assert.True(fisher.animation.IsPlaying("stand"));
		fisher.SendMessage("StandAndBack", -1);
		Engine.Frame();
		Assert.True(fisher.animation.IsPlaying("walk"));
		Assert.True(Host.Until(() => fisher.transform.position == new Vector3(-2, 0, 0)));
	}

	[Fact]
	public void F10_TipPulsesWhileBitingAndHoldsWhenReeled()
	{
		Host.Scene();
		var tip = Host.Add<TIPuse>("tip");
		tip.gameObject.AddComponent<Renderer>();
		TIPuse.cutoffcheck = 1;
		Engine.Frame(76);
		// After 76 frames, 1.52 s, the pulsing _Cutoff is expected at 0.5 to three decimals.
		Assert.Equal(0.5f, tip.renderer.material.GetFloat("_Cutoff"), 3);
		TIPuse.cutoffcheck = 2;
		Engine.Frame();
		Assert.Equal(1f, tip.renderer.material.GetFloat("_Cutoff"));
	}

	[Fact]
	public void F11_FishEventsSplashAndRemoveTheFish()
	{
		Host.Scene();
		var fish = Host.Add<Fish>("fish", new Vector3(1, 2, 3));
		fish.FishObject = fish.gameObject;
		fish.FallInWater = fish.gameObject.AddComponent<AudioSource>();
		fish.WaterSplin = Host.Make("splash", tag: "splash", prefab: true);
		Engine.Frame();
		fish.SendMessage("FishAnimationEvent", 1);
		// FindGameObjectWithTag skips prefabs, which are outside the scene, so the object found is
		// a copy of WaterSplin placed at the fish.
		Assert.True(GameObject.FindGameObjectWithTag("splash").transform.position == new Vector3(1, 2, 3) && fish.FallInWater.isPlaying);
		fish.SendMessage("FishAnimationEvent", 2);
		Engine.Frame();
		// A destroyed object compares equal to null through the stub's operator ==.
		Assert.True(fish == null);
	}
}
