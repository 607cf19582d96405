/*
 * Drives the scene 3 scripts through the Host and Engine helpers: each fact builds a small scene,
 * feeds clicks or frames, and asserts positions, animation clips, audio and static flags. Hero
 * builds the climbing hero with seven arc components and seven rope areas, wired up by field name
 * through reflection. Walker builds the 2D player that the teleport, bridge and exit facts share.
 * Flags such as TeleportTrigger.CloseTp and ToNext.BlackScreenToNext are static, so facts set them
 * to a known value before asserting on them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene 3's hero and the 2D bridge level, seen from the front by an orthographic camera.</summary>
public class Scene3Tests
{
	/// <summary>
	/// Order matters: index i pairs Arcs[i] with rope field canclimb (i = 0) or canclimb + i, and
	/// E2 clicks the ropes in this same order.
	/// </summary>
	static readonly System.Type[] Arcs = { typeof(Arc), typeof(Arc1), typeof(Arc2), typeof(Arc3), typeof(Arc4), typeof(Arc5), typeof(Arc6) };

	/// <summary>
	/// The tag also serves as the name, and only the x scale widens, so a wide area lies flat along
	/// the click line.
	/// </summary>
	static GameObject Area(string tag, Vector3 at, float width = 1)
	{
		var go = Host.Make(tag, at, tag);
		go.AddComponent<Collider2D>();
		go.transform.localScale = new Vector3(width, 1, 1);
		return go;
	}

	/// <summary>
	/// The camera sits 10 units in front of the hero's height of -50, and every arc and rope field
	/// is filled by name through reflection.
	/// </summary>
	static secne3 Hero()
	{
		Host.Scene().transform.position = new Vector3(0, -50, -10);
		var hero = Host.Make("hero", new Vector3(0, -50, 0));
		hero.AddComponent<Animation>();
		hero.AddComponent<AudioSource>();
		var s3 = hero.AddComponent<secne3>();
		s3.PlayerController = hero.transform;
		s3.playerspeed = 5;
		foreach (var arc in Arcs)
		{
			var c = hero.AddComponent(arc);
			// Every arc runs from the hero's own spot to 4 units right of it, which is where E2
			// expects each jump to land.
			arc.GetField("TheArcStart").SetValue(c, Host.Make("start", new Vector3(0, -50, 0)).transform);
			arc.GetField("TheArcEnd").SetValue(c, Host.Make("end", new Vector3(4, -50, 0)).transform);
			arc.GetField("frogspeed").SetValue(c, 12.5f);
		}
		for (int i = 0; i <= 6; i++)
		{
			// Rope i sits at x = -6 + 2i, y = -46, so the seven ropes lie at -6, -4, ..., 6,
			// matching E2's clicks.
			typeof(secne3).GetField(i == 0 ? "canclimb" : "canclimb" + i).SetValue(s3, Area("rope", new Vector3(-6 + 2 * i, -46, 0)));
			// Only ropes 1 to 6 get a local_ field, and all six share one area at (0, -40).
			if (i > 0) typeof(secne3).GetField("local_" + i).SetValue(s3, Area("local", new Vector3(0, -40, 0)));
		}
		return s3;
	}

	static TestMovingCancelled Walker()
	{
		Host.Scene();
		var player = Host.Make("player", tag: "Player");
		player.AddComponent<Animation>();
		player.AddComponent<Collider2D>();
		player.AddComponent<Rigidbody2D>().isKinematic = true;
		var walker = player.AddComponent<TestMovingCancelled>();
		walker.Speed = 5;
		// CloseTp is static and other facts set it, so every walker starts with it cleared.
		TeleportTrigger.CloseTp = false;
		return walker;
	}

	/// <summary>
	/// One click step at speed 5 moves the hero 0.2 toward x = -3, already turned to 270 degrees
	/// about y. The walk ends in idle with the footstep audio off and the hero exactly on -3. A
	/// click on a higher s3ground area then leaves the hero climbing and turned to at most 90
	/// degrees after 50 frames, and a click on s3walk starts a walk instead.
	/// </summary>
	[Fact]
	public void E1_HeroWalksToTheClickFacingItAndClimbsAboveTheGround()
	{
		var hero = Hero();
		Area("s3ground", new Vector3(-3, -50, 0), 10);
		Engine.Click(new Vector3(-3, -50, 0));
		Assert.True(hero.animation.IsPlaying("walk") && hero.audio.enabled);
		Assert.Equal(270f, hero.transform.eulerAngles.y, 1);
		Assert.Equal(-0.2f, hero.transform.position.x, 3);
		Assert.True(Host.Until(() => hero.animation.IsPlaying("idle")));
		Assert.False(hero.audio.enabled);
		Assert.Equal(-3f, hero.transform.position.x, 2);
		Area("cliff", new Vector3(0, -45, 0), 20).tag = "s3ground";
		Engine.Click(new Vector3(2, -45, 0));
		Engine.Frame(50);
		Assert.True(hero.animation.IsPlaying("climbing") && hero.transform.eulerAngles.y < 90.1f);
		Area("s3walk", new Vector3(0, -43, 0), 20);
		Engine.Click(new Vector3(-2, -43, 0));
		Engine.Frame(5);
		Assert.True(hero.animation.IsPlaying("walk"));
	}

	/// <summary>
	/// Each rope click sends the hero along the enabled arc. Four frames later the hero is on the
	/// end point with big_jump playing, and one frame after that the clip has stopped. 95 frames
	/// further on, arc i is off, arc i + 1 is on, and the used rope carries the s3ground tag.
	/// </summary>
	[Fact]
	public void E2_EachRopeClickJumpsTheEnabledArcThenHandsOverToTheNext()
	{
		var hero = Hero();
		Engine.Frame();
		// The arc components are read back through secne3 fields named after each arc type, so
		// arcs[i] is the behaviour the hero switches.
		var arcs = Arcs.Select(a => (Behaviour)typeof(secne3).GetField(a.Name).GetValue(hero)).ToArray();
		for (int i = 0; i < 7; i++)
		{
			Engine.Click(new Vector3(-6 + 2 * i, -46, 0));
			float drop = new[] { 1, 2.5f, 3, 3.5f, 3.5f, 3.5f, 3.5f }[i];
			var pivot = new Vector3(2, -50 - drop, 0);
			// Right after the click the hero is at the midpoint of an arc about a pivot that lies
			// drop units below the middle of the span. For i = 0, drop is 1, so the arm vectors
			// are (-2, 1) and (2, 1). Their halfway slerp is (0, 2.236), which puts the hero at
			// (2, -48.764).
			Assert.True(hero.transform.position == pivot + Vector3.Slerp(new Vector3(-2, drop), new Vector3(2, drop), 0.5f));
			Engine.Frame(4);
			Assert.True(hero.animation.IsPlaying("big_jump") && hero.transform.position == new Vector3(4, -50, 0));
			Engine.Frame();
			Assert.False(hero.animation.IsPlaying("big_jump"));
			Engine.Frame(95);
			Assert.False(arcs[i].enabled);
			Assert.True(i == 6 || arcs[i + 1].enabled);
			Assert.Equal("s3ground", ((GameObject)typeof(secne3).GetField(i == 0 ? "canclimb" : "canclimb" + i).GetValue(hero)).tag);
		}
	}

	/// <summary>
	/// S3gamestart disables the hero and plays Climb_up at speed 0.1. By frame 117, about two
	/// seconds in, it has re-enabled the hero and turned itself off.
	/// </summary>
	[Fact]
	public void E3_ClimbIntroHoldsTheHeroForTwoSeconds()
	{
		var hero = Hero();
		var intro = hero.gameObject.AddComponent<S3gamestart>();
		Engine.Frame(7);
		Assert.True(hero.animation.IsPlaying("Climb_up") && !hero.enabled);
		Assert.Equal(0.1f, hero.animation["Climb_up"].speed);
		Engine.Frame(110);
		Assert.True(hero.enabled && !intro.enabled);
	}

	/// <summary>
	/// S3_prompt carries the object up to prompt_End at y = 2, and S3_prompt1 brings it back to
	/// prompt_Start at 0. The 120 sampled heights must peak near 2, dip near 0 after that peak, and
	/// rise near 2 again, so the two scripts take turns.
	/// </summary>
	[Fact]
	public void E4_PromptSlidesToTheEndAndBack()
	{
		Host.Scene();
		var slide = Host.Add<S3_prompt>("prompt");
		var back = slide.gameObject.AddComponent<S3_prompt1>();
		slide.prompt_End = Host.Make("end", new Vector3(0, 2, 0)).transform;
		back.prompt_Start = Host.Make("start").transform;
		slide.prompt = back.prompt = 10;
		var ys = Enumerable.Range(0, 120).Select(i => { Engine.Frame(); return slide.transform.position.y; }).ToList();
		int top = ys.IndexOf(ys.Max()), bottom = ys.IndexOf(ys.Skip(top).Min());
		Assert.True(ys[top] > 1.95f && ys[bottom] < 0.05f && ys.Skip(bottom).Max() > 1.95f);
	}

	/// <summary>
	/// The player follows the click on the hahaha area. The next click, on the wall area, does not
	/// redirect it, so after two click steps of 0.2 it is at 0.4 and it finally reaches x = 3. Once
	/// set, CloseTp stays true for 149 frames and is cleared by frame 151. Setting it again leaves
	/// it true 10 frames later.
	/// </summary>
	[Fact]
	public void E5_2DPlayerWalksToTaggedClicksOnly()
	{
		var walker = Walker();
		Area("hahaha", new Vector3(3, 0, 0));
		Area("wall", new Vector3(-3, 0, 0));
		Engine.Click(new Vector3(3, 0, 0));
		Engine.Click(new Vector3(-3, 0, 0));
		Assert.Equal(0.4f, walker.transform.position.x, 3);
		Assert.True(Host.Until(() => walker.transform.position == new Vector3(3, 0, 0)));
		TeleportTrigger.CloseTp = true;
		Engine.Frame(149);
		Assert.True(TeleportTrigger.CloseTp);
		Engine.Frame(2);
		Assert.False(TeleportTrigger.CloseTp);
		TeleportTrigger.CloseTp = true;
		Engine.Frame(10);
		Assert.True(TeleportTrigger.CloseTp);
	}

	/// <summary>
	/// An open pad moves the player to Target with idle playing, sets CloseTp and closes itself.
	/// With IsRandom on, the player ends on one of RandomDoor's positions; only x and y are
	/// compared.
	/// </summary>
	[Fact]
	public void E6_OpenPadTeleportsThePlayerAndCloses()
	{
		var walker = Walker();
		var pad = Area("pad", new Vector3(0, 0, 0)).AddComponent<TeleportTrigger>();
		pad.collider2D.isTrigger = true;
		pad.PlayerController = walker.transform;
		pad.Target = Host.Make("target", new Vector3(5, 5, 0)).transform;
		pad.thisTriggerOpen = true;
		Engine.Frame(3);
		Assert.True(walker.transform.position == new Vector3(5, 5, 0) && walker.animation.IsPlaying("idle"));
		Assert.True(TeleportTrigger.CloseTp && !pad.thisTriggerOpen);
		var doors = new[] { Host.Make("door", new Vector3(-5, 1, 0)), Host.Make("door", new Vector3(-5, 2, 0)) };
		pad.IsRandom = true; pad.RandomDoor = doors; pad.thisTriggerOpen = true;
		// The 160 frames outlast the roughly 150-frame CloseTp wait seen in E5.
		walker.transform.position = Vector3.zero;
		Engine.Frame(160);
		Assert.Contains(new Vector2(walker.transform.position.x, walker.transform.position.y), doors.Select(d => (Vector2)d.transform.position));
	}

	/// <summary>
	/// While the player is at x = 0 the bridge holds. At x = 3.5, half a unit left of the bridge's
	/// centre, it breaks. The walker is disabled and falls under physics with falling playing, the
	/// break sound and the scream play in that order, the floor collider becomes a trigger, and a
	/// scrap appears at y = -0.5.
	/// </summary>
	[Fact]
	public void E7_BridgeBreaksUnderThePlayer()
	{
		var walker = Walker();
		var bridge = Area("bridge", new Vector3(4, 0, 0));
		bridge.collider2D.isTrigger = true;
		bridge.AddComponent<AudioSource>();
		var broken = bridge.AddComponent<Broken>();
		broken.PlayerTrans = walker.transform;
		broken.Bridge = Host.Make("planks").transform;
		broken.Bridge.gameObject.AddComponent<Animation>();
		broken.BridgeCollider = Area("floor", new Vector3(4, -1, 0)).transform;
		broken.WoodScrap = Host.Make("scrap", tag: "scrap", prefab: true);
		broken.BrokeSound = new AudioClip(); broken.Scream = new AudioClip();
		Engine.Frame();
		Assert.False(Broken.BridgeBroke);
		walker.transform.position = new Vector3(3.5f, 0, 0);
		Engine.Frame(2);
		Assert.True(Broken.BridgeBroke && !walker.enabled && !walker.rigidbody2D.isKinematic && walker.animation.IsPlaying("falling"));
		Assert.Equal(new[] { broken.BrokeSound, broken.Scream }, bridge.audio.played);
		Assert.True(broken.BridgeCollider.collider2D.isTrigger && broken.Bridge.animation.IsPlaying("broke"));
		Assert.Equal(-0.5f, GameObject.FindGameObjectWithTag("scrap").transform.position.y);
	}

	/// <summary>
	/// While the static MakeLine is set, the line's first point follows PlayerTrans and its second
	/// point stays on the rope object.
	/// </summary>
	[Fact]
	public void E8_RopeLineRunsFromThePlayerWhileMakeLine()
	{
		Host.Scene();
		var rope = Host.Add<MakeRopeRender>("rope", new Vector3(1, 2, 0));
		rope.gameObject.AddComponent<LineRenderer>();
		rope.PlayerTrans = Host.Make("player", new Vector3(-1, 0, 0)).transform;
		TestMovingCancelled.MakeLine = true;
		Engine.Frame();
		var line = rope.GetComponent<LineRenderer>();
		Assert.True(line.GetPosition(0) == new Vector3(-1, 0, 0) && line.GetPosition(1) == new Vector3(1, 2, 0));
	}

	/// <summary>
	/// At BoatSpeed 5 one frame moves the boat 0.2, and it stops within 0.2 of StopPos. Once the
	/// static boatStop is set, moving StopPos no longer moves the boat.
	/// </summary>
	[Fact]
	public void E9_BoatSailsToItsStopAndStaysThere()
	{
		Host.Scene();
		var ferry = Host.Add<ForBoat>("ferry");
		ferry.boat = ferry.transform;
		ferry.StopPos = Host.Make("stop", new Vector3(2, 0, 0)).transform;
		ferry.BoatSpeed = 5;
		Engine.Frame();
		Assert.Equal(0.2f, ferry.boat.position.x, 3);
		Assert.True(Host.Until(() => ForBoat.boatStop));
		Assert.InRange(ferry.boat.position.x, 1.8f, 2f);
		ferry.StopPos.position = new Vector3(-5, 0, 0);
		Engine.Frame(10);
		Assert.InRange(ferry.boat.position.x, 1.8f, 2f);
	}

	/// <summary>
	/// The static flag is reset first. Moving the player to 2.5, half a unit from the exit, sets
	/// it.
	/// </summary>
	[Fact]
	public void E10_PlayerEnteringTheExitBlacksTheScreen()
	{
		var walker = Walker();
		Area("exit", new Vector3(3, 0, 0)).AddComponent<ToNext>().collider2D.isTrigger = true;
		ToNext.BlackScreenToNext = false;
		Engine.Frame();
		Assert.False(ToNext.BlackScreenToNext);
		walker.transform.position = new Vector3(2.5f, 0, 0);
		Engine.Frame();
		Assert.True(ToNext.BlackScreenToNext);
	}
}
