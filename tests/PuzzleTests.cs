/*
 * Checks the rope, stone, bell, pole and boat puzzle around a TestMove player in a top-down scene.
 * Each test gets a fresh instance, and the constructor rebuilds the scene, resets the puzzle's
 * static flags and wires each prop's script to the player, hand, bell or stone it works with.
 * Clicks on world positions send the player walking; one-shot clips end only when the test sends
 * ForAnimationEventUse with 1 after a pick, 2 after a two-hand pull or 3 after a throw. Static
 * flags such as PullPOLE.mission2clean or bellring._CanPullBoat are set directly to reach later
 * stages of the puzzle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rope, stone, bell and boat puzzle, seen from above: the player at the centre, the
/// stone east, the bell north, the pole west and the boat south.</summary>
public class PuzzleTests
{
	TestMove player;
	GameObject stone, bell, pole, boat, hand;

	public PuzzleTests()
	{
		var camera = Host.TopDown();
		Host.Box("ground", new Vector3(0, -0.5f, 0), "ground").transform.localScale = new Vector3(30, 1, 30);
		// These statics carry puzzle progress across tests, so every test starts with them false.
		TestMove.HaveStoneState = catchthisstone.checkstone = catchthisstone.pickUpStone = flystone.flystone1 = false;
		bellring.PullBell = bellring._CanPullBoat = PlayerAnimationControll.StoneHasBeenThrow = false;
		var p = Host.Box("player", Vector3.zero, "Player");
		p.AddComponent<Animation>();
		p.AddComponent<Rigidbody>();
		// The hand is a child of the player one unit up; picked objects are expected to be
		// re-parented to it.
		hand = Host.Make("hand", new Vector3(0, 1, 0));
		hand.transform.parent = p.transform;
		player = p.AddComponent<TestMove>();
		// The player's clips get a length of 0.5 s, which C13 reads as 25 frames.
		Host.Clips(player, 0.5f);
		player.CurrentUseCamera = camera;
		player.LeftHand = hand.transform;
		player.PlayerMoveSpeed = 5;
		player.PlayerToClickDistance = 0.1f;
		// A reach of 1.2 is less than the 3 units to stone, bell, pole and boat, so clicking each
		// of them makes the player walk first.
		player.PlayerToStoneDistance = player.PlayerToSomethinsPickDistance = player.PlayerToBoatDistance = 1.2f;
		stone = Host.Box("stone", new Vector3(3, 0, 0), "stone");
		// The stone starts kinematic; C5 expects its rigidbody to be released once it hits the
		// bell.
		stone.AddComponent<Rigidbody>().isKinematic = true;
		var catcher = stone.AddComponent<catchthisstone>();
		bell = Host.Box("bell", new Vector3(0, 0, 3), "bell");
		bell.AddComponent<Animation>();
		bell.AddComponent<AudioSource>();
		var ring = bell.AddComponent<bellring>();
		ring.hintstar = Host.Make("bellstar");
		ring.ship_bell = new AudioClip();
		var fly = bell.AddComponent<flystone>();
		fly.flyingstone = stone;
		fly.monster = Host.Make("monster", new Vector3(0, -5, 3));
		fly.monsterup = new Vector3(0, 0, 3);
		catcher.BellRingRing = bell;
		catcher.hintStar = Host.Make("stonestar");
		catcher.stonecatch = hand;
		pole = Host.Box("pole", new Vector3(-3, 0, 0), "pole");
		var pull = pole.AddComponent<PullPOLE>();
		pull.pole = pole;
		pull.man = p.transform;
		pull.BellRingRing = bell;
		pull.waterSplin = Host.Make("splash");
		pull.hintStar = Host.Make("polestar");
		boat = Host.Box("boat", new Vector3(0, 0, -3), "boat");
		var board = boat.AddComponent<GoONBoat>();
		board.Player = p;
		board.bell = bell;
		board.shipstop = new Vector3(0, 0, -3);
		board.y_fix = 1;
		board.allscale = 0.5f;
		player.Boat = boat.transform;
		Engine.Frame();
	}

	bool Playing(string clip) => player.animation.IsPlaying(clip);

	void PickStone()
	{
		Engine.Click(stone.transform.position);
		// Host.Until steps frames until the condition holds or it gives up, so the player walks
		// into reach before the pick starts.
		Assert.True(Host.Until(() => Playing("pick")));
		// Event 1 ends the pick; the following 30 frames let the clip settle into idle.
		player.SendMessage("ForAnimationEventUse", 1);
		Engine.Frame(30);
	}

	void ClearPole()
	{
		// Setting the flag by hand takes the pole stage as done without pulling it.
		PullPOLE.mission2clean = true;
		Engine.Frame(2);
	}

	[Fact]
	public void C1_ClickOnGroundTurnsAndWalksThePlayerThenIdles()
	{
		Engine.Click(new Vector3(4, 0, 3));
		Assert.True(Playing("walk"));
		// Facing (4, 3) from the origin is atan2(4, 3), about 53 degrees, and one frame at speed 5
		// moves 0.1.
		Assert.Equal(53f, player.transform.eulerAngles.y, 0);
		Assert.Equal(0.1f, player.transform.position.magnitude, 2);
		Assert.True(Host.Until(() => Playing("idle")));
		// The player stops within PlayerToClickDistance of the target and returns to idle.
		Assert.True(Vector3.Distance(player.transform.position, new Vector3(4, 0, 3)) < 0.2f);
	}

	[Fact]
	public void C2_RopesArePickedOrTakenInReach()
	{
		// At 1.5 away the rope is beyond the 1.2 reach, so the player walks before picking it.
		var rope = Host.Box("rope", new Vector3(0, 0, -1.5f), "rope");
		rope.AddComponent<PickUpObject1>();
		TestMove.ropeTaken = 0;
		Engine.Click(rope.transform.position);
		Assert.True(Host.Until(() => Playing("pick")));
		player.SendMessage("ForAnimationEventUse", 1);
		Engine.Frame();
		Assert.True(rope == null);
		Assert.Equal(1, TestMove.ropeTaken);
		// rope2 sits about 2.1 from the player, beyond its own 1.5 reach, so it is taken only
		// after the click brings the player near.
		var rope2 = Host.Box("rope2", new Vector3(1.5f, 0, 1.5f), "rope").AddComponent<rope1>();
		rope2.ropenumber = 2;
		rope2.PlayerTransform = player.transform;
		rope2.SettingRopeToPlayerDis = 1.5f;
		PullPOLE.rope2 = false;
		Engine.Frame(30);
		Engine.Click(rope2.transform.position);
		Assert.True(Host.Until(() => rope2 == null));
		Assert.True(PullPOLE.rope2);
	}

	[Fact]
	public void C3_PoleNeedsTwoRopesThenComesToThePlayer()
	{
		TestMove.ropeTaken = 1;
		// With a single rope the pole stays put and no pull starts.
		Engine.Click(pole.transform.position);
		Engine.Frame(50);
		Assert.True(pole.transform.position.x < -2.9f && !Playing("pull"));
		TestMove.ropeTaken = 2;
		Engine.Click(pole.transform.position);
		// With two ropes the pull starts on the click itself, before any frame.
		Assert.True(Playing("pull") && PullPOLE.OnPullRope);
		Engine.Frame();
		// The splash object is expected to be destroyed within a frame of the pull starting.
		Assert.True(pole.GetComponent<PullPOLE>().waterSplin == null);
		Assert.True(Host.Until(() => pole == null, 2000));
		Assert.True(PullPOLE.mission2clean && !PullPOLE.OnPullRope);
		// Clearing the pole switches the bell's collider on and its flystone script off.
		Assert.True(bell.collider.enabled && !bell.GetComponent<flystone>().enabled);
		Engine.Frame(10);
		Assert.False(Playing("pull"));
	}

	[Fact]
	public void C4_ClickedStoneIsPickedIntoTheLeftHand()
	{
		PickStone();
		// A successful pick sets three static flags together and enables the bell's flystone and
		// collider for the throw.
		Assert.True(catchthisstone.checkstone && catchthisstone.pickUpStone && TestMove.HaveStoneState);
		Assert.True(bell.GetComponent<flystone>().enabled && bell.collider.enabled);
		Assert.Same(hand.transform, stone.transform.parent);
		Assert.True(Playing("idle"));
		Engine.Click(new Vector3(-3, 0, -2));
		Engine.Frame(20);
		// Walking away after the pick, the stone is expected to stay at the hand's position.
		Assert.True(stone.transform.position == hand.transform.position);
	}

	[Fact]
	public void OneShotClipsIgnoreClicksUntilTheyEnd()
	{
		Engine.Click(stone.transform.position);
		Assert.True(Host.Until(() => Playing("pick")));
		var at = player.transform.position;
		// A click during the pick clip neither moves the player nor stops the clip.
		Engine.Click(new Vector3(-5, 0, -5));
		Engine.Frame(5);
		Assert.True(player.transform.position == at && Playing("pick"));
		player.SendMessage("ForAnimationEventUse", 1);
		Engine.Frame(30);
		// After event 1 and the return to idle, the same click starts a walk.
		Engine.Click(new Vector3(-5, 0, -5));
		Assert.True(Playing("walk"));
	}

	[Fact]
	public void C5_HeldStoneIsThrownAtTheBell()
	{
		// The falldown trigger sits between the player and the bell, in the stone's path.
		var fall = Host.Box("falldown", new Vector3(0, 0.5f, 2.5f), trigger: true);
		fall.AddComponent<falldown>().flyingstone = stone;
		PickStone();
		Engine.Click(bell.transform.position);
		Assert.True(Playing("throw") && flystone.flystone1);
		player.SendMessage("ForAnimationEventUse", 3);
		// Event 3 releases the stone from the hand and clears HaveStoneState.
		Assert.True(!TestMove.HaveStoneState && stone.transform.parent == null);
		Engine.Frame(100);
		Assert.True(Vector3.Distance(stone.transform.position, bell.transform.position) < 0.2f);
		// The monster is expected at monsterup, (0, 0, 3), once the stone has reached the bell.
		Assert.True(bell.GetComponent<flystone>().monster.transform.position == new Vector3(0, 0, 3));
		Assert.False(stone.rigidbody.isKinematic);
		PullPOLE.mission2clean = true;
		Engine.Frame();
		// With the pole clear the stone is expected at height 60.
		Assert.Equal(60f, stone.transform.position.y);
	}

	[Fact]
	public void C6_BellRingsOnceThePoleIsClearAndNoStoneIsHeld()
	{
		var items = Host.Add<PlayerItemControll>("items");
		items.pickaxe = Host.Make("pickaxe");
		items.LongPickAxe = Host.Make("long");
		ClearPole();
		Engine.Click(bell.transform.position);
		// The bell click only rings once the pole is clear and no stone is held, setting both bell
		// flags and playing the bell sound once.
		Assert.True(bellring._CanPullBoat && bellring.PullBell && bell.animation.IsPlaying("bell"));
		Assert.False(bell.GetComponent<bellring>().hintstar.activeSelf);
		Assert.Single(bell.audio.played);
		// The pull swaps the held item, showing LongPickAxe and hiding pickaxe.
		Assert.True(Playing("TwoHandPull") && items.LongPickAxe.activeSelf && !items.pickaxe.activeSelf);
		Engine.Frame(30);
		// TwoHandPull keeps playing past its clip length until event 2 arrives.
		Assert.True(Playing("TwoHandPull"));
		player.SendMessage("ForAnimationEventUse", 2);
		Engine.Frame();
		Assert.True(Playing("idle"));
	}

	[Fact]
	public void C7_PlayerRidesTheBoatOnceItCanBePulled()
	{
		bellring._CanPullBoat = true;
		boat.transform.position = new Vector3(0, 0, -6);
		// With _CanPullBoat set, the boat moved to z -6 is pulled back past z -4.
		Engine.Frame(100);
		Assert.True(boat.transform.position.z > -4);
		Engine.Click(boat.transform.position);
		Assert.True(Host.Until(() => Playing("rideOnBoat")));
		Assert.True(Host.Until(() => GoONBoat._BoatingState));
		Engine.Frame();
		// Riding puts the player y_fix above the boat with scale allscale, and switches off the
		// player, the bell's collider and _CanPullBoat.
		Assert.True(player.transform.position == boat.transform.position + new Vector3(0, 1, 0));
		Assert.Equal(0.5f, player.transform.localScale.x);
		Assert.False(player.enabled || bell.collider.enabled || bellring._CanPullBoat);
	}

	[Fact]
	public void C8_BoatCarriesThePlayerToTheLandingPlace()
	{
		var move = Host.Add<BoatMoveToPos>("ferry");
		move.Player = player.transform;
		move.TargetPos = new Vector3(5, 0, 0);
		move.GetDownPos = new Vector3(6, 0, 1);
		move.MoveSpeed = 5;
		move.minimumDis = 0.05f;
		// Within three frames the ferry parents the player and keeps _BoatingState set while
		// moving toward TargetPos.
		Engine.Frame(3);
		Assert.Same(move.transform, player.transform.parent);
		Assert.True(GoONBoat._BoatingState);
		Assert.True(Host.Until(() => player.transform.parent == null));
		// On arrival the player is unparented, set at GetDownPos and _BoatingState is cleared.
		Assert.True(player.transform.position == new Vector3(6, 0, 1) && !GoONBoat._BoatingState);
	}

	[Fact]
	public void C9_BoatGoesWhereTheLakeIsClickedUntilItTouchesGround()
	{
		Host.TopDown();
		var lake = Host.Box("lake", new Vector3(0, -0.5f, 0), "lake");
		lake.transform.localScale = new Vector3(30, 1, 30);
		Host.Box("shore", new Vector3(3, 0, 0), "ground", true);
		var moving = Host.Box("boat", Vector3.zero, "boat").AddComponent<BoatMoving>();
		moving.boat = moving.transform;
		moving.plane = lake;
		moving.Speed = 2;
		// The boat only answers lake clicks while boating, so the flag is set directly.
		GoONBoat._BoatingState = true;
		BoatMoving.canMove = false;
		Engine.Click(new Vector3(6, 0, 0));
		Assert.Equal(0.08f, moving.transform.position.x, 3);
		Engine.Frame(100);
		// The boat heads for x 6 but is expected to stop near x 2, short of the shore box at x 3.
		Assert.InRange(moving.transform.position.x, 1.9f, 2.1f);
	}

	[Fact]
	public void C10_DraggingGrowsTheShipAndFadesTheBoat()
	{
		Host.TopDown();
		var handle = Host.Box("handle", Vector3.zero, "boat");
		var pull = handle.AddComponent<PullBoat>();
		pull.ship = Host.Make("ship").transform;
		var fade = handle.AddComponent<pullOutBoat>();
		fade.boat = Host.Make("fading");
		fade.boat.AddComponent<Renderer>();
		bellring._CanPullBoat = true;
		// The mouse is held over the handle at the world origin while Mouse X reads -3.
		Engine.mousePosition = Camera.main.WorldToScreenPoint(Vector3.zero);
		Engine.axes["Mouse X"] = -3;
		Engine.held.Add(KeyCode.Mouse0);
		Engine.Frame(2);
		Assert.Equal(4f, pull.ship.localScale.z);
		Engine.Frame(5);
		Assert.Equal((10f, 1f), (pull.ship.localScale.x, pull.ship.localScale.y));
		// Dragging left grows the ship's scale and lowers the boat's _Cutoff to -0.1; dragging
		// right then brings it up to 0.2.
		Assert.Equal(-0.1f, fade.boat.renderer.material.GetFloat("_Cutoff"));
		Engine.axes["Mouse X"] = 1;
		Engine.Frame(4);
		Assert.Equal(0.2f, fade.boat.renderer.material.GetFloat("_Cutoff"), 3);
	}

	[Fact]
	public void C11_SnakeScaresThePlayerInReach()
	{
		var snakeObject = Host.Make("snake", new Vector3(2, 0, 0));
		snakeObject.AddComponent<AudioSource>();
		snakeObject.AddComponent<Animation>();
		snakeObject.AddComponent<snake>();
		player.Snake = snakeObject.transform;
		player.PlayerToSnakeDistance = 1;
		// ForScare lets a click near the snake start the scare clip.
		player.ForScare = true;
		Engine.Frame(5);
		// The snake's audio stays disabled while nothing has scared the player.
		Assert.False(snakeObject.audio.enabled);
		Engine.Click(new Vector3(2, 0, 0.5f));
		Assert.True(Host.Until(() => Playing("scare")));
		Engine.Frame();
		Assert.True(snake.playerscare && snakeObject.audio.enabled && snakeObject.animation.isPlaying);
		player.transform.position = new Vector3(-2, 0, 0);
		Engine.Frame(10);
		// Moving out of reach does not cut the scare short; the audio and the flag are cleared
		// only about 40 frames later.
		Assert.True(Playing("scare"));
		Engine.Frame(30);
		Assert.False(snake.playerscare || snakeObject.audio.enabled);
	}

	[Fact]
	public void C12_ClickedFlowerIsPickedIntoTheLeftHand()
	{
		var flower = Host.Box("flower", new Vector3(-2, 0, 2), "flower");
		player.Flower = flower.transform;
		Engine.Click(flower.transform.position);
		Assert.True(Host.Until(() => Playing("pickFlower")));
		// The flower is still free 50 frames into the pickFlower clip and is in the hand ten
		// frames later.
		Engine.Frame(50);
		Assert.True(flower.transform.parent == null);
		Engine.Frame(10);
		Assert.Same(hand.transform, flower.transform.parent);
		Assert.True(flower.transform.position == hand.transform.position);
	}

	[Fact]
	public void C13_KeysWearAndPutDownTheHatForTheirClipLength()
	{
		foreach (var (key, clip) in new[] { (KeyCode.Alpha1, "wearHat"), (KeyCode.Alpha2, "PutDownHat") })
		{
			Engine.held.Add(key);
			Engine.Frame(2);
			Engine.held.Clear();
			Assert.True(Playing(clip));
			// Clip length 0.5 s is 25 frames: after 22 frames the clip still plays and after 32
			// the player is idle.
			Engine.Frame(20);
			Assert.True(Playing(clip));
			Engine.Frame(10);
			Assert.True(Playing("idle"));
		}
	}

	[Fact]
	public void C14_LakeClicksSplashAndACrouchingPlayerGetsOneFish()
	{
		var lake = Host.Box("lake", new Vector3(0, -0.4f, -6), "lake").AddComponent<LakeInterAction>();
		lake.transform.localScale = new Vector3(10, 1, 4);
		lake.gameObject.AddComponent<AudioSource>();
		lake.Stone_On_Water = new AudioClip();
		lake.waterSplin = Host.Make("splash", tag: "splash", prefab: true);
		lake.fish = Host.Make("fish", tag: "fish", prefab: true);
		lake.fish.AddComponent<fishDestroy>();
		lake.player = player.transform;
		// OK is copied to the script as 7; the test expects a fish on the first click and no
		// crouch flag yet.
		lake.OK = 7;
		LakeInterAction.SplinCount = 0;
		player.HaveFish = true;
		Engine.Click(new Vector3(-4, 0, -5));
		var fish = GameObject.FindGameObjectsWithTag("fish").Single();
		Assert.False(LakeInterAction.crouching);
		// The splash is expected at y 0.2 above the click point.
		Assert.Equal(0.2f, GameObject.FindGameObjectsWithTag("splash")[0].transform.position.y, 3);
		Assert.True(Playing("crouch"));
		Engine.Click(new Vector3(3, 0, -5));
		Engine.Click(new Vector3(3, 0, -5));
		// Three clicks in all leave two splashes and two stone sounds.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("splash").Length);
		Assert.Equal(2, lake.audio.played.Count);
		Engine.Frame(55);
		// After 55 frames the fish is gone and crouching is set.
		Assert.True(fish == null && LakeInterAction.crouching);
	}

	[Fact]
	public void C15_PlayerEnteringPicksTheObjectUp()
	{
		var rope = Host.Box("rope", new Vector3(5, 0, 5), "rope", true);
		rope.AddComponent<Renderer>();
		rope.AddComponent<PickUpObject>().pickAnimation = Host.Clip(0.5f);
		Engine.Frame();
		// Moving the player onto the trigger rope starts the pick at once.
		player.transform.position = new Vector3(5, 0, 5);
		Engine.Frame();
		Assert.True(PickUpObject.PickSomething);
		Engine.Frame(26);
		// After about half a second, the 0.5 s pickAnimation, the rope is hidden, no longer
		// collidable and counted, but still active.
		Assert.False(rope.collider.enabled || rope.renderer.enabled);
		Assert.Equal(1, PickUpObject.ropeTaken);
		Assert.True(rope.activeSelf);
		Engine.Frame(51);
		// The rope is deactivated only after a further 51 frames.
		Assert.False(rope.activeSelf);
	}

	[Fact]
	public void C16_PlayerOnTheBridgeMayBoard()
	{
		PlayerOnBridge._CanOnBoat = false;
		Host.Box("bridge", new Vector3(5, 0, 0), "bridge").AddComponent<PlayerOnBridge>();
		Engine.Frame();
		Assert.False(PlayerOnBridge._CanOnBoat);
		// Half a unit from the bridge's centre is close enough to set _CanOnBoat.
		player.transform.position = new Vector3(4.5f, 0, 0);
		Engine.Frame();
		Assert.True(PlayerOnBridge._CanOnBoat);
	}

	[Fact]
	public void C17_HintShadersBlinkEverySecondAndTheStoneHoldsWhenChecked()
	{
		var rope = Host.Add<whiteshinessburst_rope>("rope");
		var hint = rope.gameObject.AddComponent<whiteshinessburst>();
		rope.gameObject.AddComponent<Renderer>();
		rope.first = hint.first = new Shader();
		rope.Second = hint.Second = new Shader();
		var shaders = new System.Collections.Generic.List<Shader>();
		// Sampling at frames 25, 75 and 125 catches the shader mid-phase, so a one-second blink
		// shows Second, first, Second.
		for (int i = 0; i < 150; i++) { Engine.Frame(); if (i % 50 == 25) shaders.Add(rope.renderer.material.shader); }
		Assert.Equal(new[] { rope.Second, rope.first, rope.Second }, shaders);
		rope.enabled = false;
		// With checkstone set, the remaining whiteshinessburst keeps the first shader instead of
		// blinking.
		catchthisstone.checkstone = true;
		Engine.Frame(75);
		Assert.Same(hint.first, rope.renderer.material.shader);
	}
}
