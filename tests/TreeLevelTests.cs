/*
 * Tests the top-down tree level. The constructor builds a flat ground, a player with PlayerMove
 * and PlayerAnimationControll, and a tree at x = -4, then runs one frame so the scripts start. The
 * facts read and set static fields of many scripts, so the constructor passes each such type to
 * Host.Clear before building. Pick walks the player into a clicked item and ends the pick. Most
 * facts end animations by sending events with SendMessage; the number passed must match the one
 * each script checks.
 */
using UnityEngine;
using Xunit;

/// <summary>The medicine, axe and tree level, seen from above, and the other player controllers.</summary>
public class TreeLevelTests
{
	readonly GameObject player;
	PlayerMove Move => player.GetComponent<PlayerMove>();
	bool Playing(string clip) => player.animation.IsPlaying(clip);

	static GameObject Box(string name, Vector3 position, string tag, float scale = 1)
	{
		var go = Host.Make(name, position, tag);
		go.AddComponent<Collider>();
		// A scale above 1 keeps the height at 1, so the 30-wide ground stays a flat slab, while
		// smaller boxes stay cubes.
		go.transform.localScale = new Vector3(scale, scale > 1 ? 1 : scale, scale);
		return go;
	}

	public TreeLevelTests()
	{
		Host.TopDown();
		Host.Clear(typeof(pickUp), typeof(pickUpsickle), typeof(pickUpAxe), typeof(pickUpMedicine), typeof(catchthisstone), typeof(flystone), typeof(PullPOLE),
			typeof(PlayerAnimationControll), typeof(GoONBoat), typeof(bellring), typeof(CutTreeDown), typeof(CutAndGetMedicine));
		Box("ground", new Vector3(0, -0.5f, 0), "ground", 30);
		player = Box("player", Vector3.zero, "Player");
		player.AddComponent<Animation>();
		player.AddComponent<Rigidbody>();
		var move = player.AddComponent<PlayerMove>();
		move.PlayerTransform = player.transform;
		move.PlayerMoveSpeed = 5;
		var animations = player.AddComponent<PlayerAnimationControll>();
		animations.SettingMinimumDistance = 0.1f;
		animations.SettingMinimumTreeToPlayerDistance = 1;
		animations.TreeGameObject = Box("tree", new Vector3(-4, 0, 0), "tree");
		Engine.Frame();
	}

	/// <summary>A small item that becomes a trigger when clicked, then the player walks into it and picks it.</summary>
	GameObject Pick<T>(Vector3 at) where T : Component
	{
		// The item is tagged item and half size, and thisObject is set by reflection because each
		// pick script has its own field of that name.
		var item = Box(typeof(T).Name, at, "item", 0.5f);
		item.AddComponent<T>();
		typeof(T).GetField("thisObject").SetValue(item.GetComponent<T>(), item);
		Engine.Click(at);
		// The second click is offset by 0.3, so the walk target lies just past the item.
		Engine.Click(at + new Vector3(0.3f, 0, 0));
		Assert.True(Host.Until(() => Playing("pick")));
		// pickFinish with 3 ends the pick; D2 shows that any other number leaves it running.
		player.SendMessage("pickFinish", 3);
		Engine.Frame();
		return item;
	}

	/// <summary>
	/// One click step at speed 5 moves the player 0.2 toward a ground click, and it stops exactly
	/// on the point. A bell click only turns the player toward +z, leaving it at (3, 0, 0). A
	/// medicine click walks the player to within 0.15 in x and z. With the static _BoatingState
	/// set, the collider becomes a trigger and the rigidbody turns kinematic without gravity.
	/// </summary>
	[Fact]
	public void D1_FireOneWalksOnGroundMedicineAndTreeAndOnlyTurnsAtBellAndPole()
	{
		Engine.Click(new Vector3(3, 0, 0));
		Assert.Equal(0.2f, player.transform.position.x, 3);
		Assert.True(Host.Until(() => player.transform.position == new Vector3(3, 0, 0)));
		Box("bell", new Vector3(3, 0, 3), "bell");
		Engine.Click(new Vector3(3, 0, 3));
		Engine.Frame(10);
		Assert.True(player.transform.forward.z > 0.99f && player.transform.position == new Vector3(3, 0, 0));
		Box("medicine", new Vector3(0, 0, 0), "medicine");
		Engine.Click(Vector3.zero);
		Assert.True(Host.Until(() => Vector2.Distance(new Vector2(player.transform.position.x, player.transform.position.z), Vector2.zero) < 0.15f));
		GoONBoat._BoatingState = true;
		Engine.Frame();
		Assert.True(player.collider.isTrigger && player.rigidbody.isKinematic && !player.rigidbody.useGravity);
	}

	/// <summary>
	/// Each step sets one static flag and checks which clip it selects. It then sends the step's
	/// ending event with the wrong number (arg + 1), which must change nothing, and then with the
	/// right one. The pick step, for example, ends when pickFinish 3 clears _pickUpState and sets
	/// TargetObjectPickingUp.
	/// </summary>
	[Fact]
	public void D2_FlagsChooseTheClipAndEventsEndThem()
	{
		Assert.True(Playing("idle"));
		PlayerMove.ClickPosition = new Vector3(5, 1, 0);
		Engine.Frame();
		Assert.True(Playing("walk"));
		var steps = new (System.Action set, string clip, string evt, int arg, System.Func<bool> ended)[]
		{
			(() => pickUp._pickUpState = true, "pick", "pickFinish", 3, () => !pickUp._pickUpState && PlayerAnimationControll.TargetObjectPickingUp),
			(() => flystone.flystone1 = true, "throw", "WhenThrowStoneFinish", 5, () => PlayerAnimationControll.StoneHasBeenThrow),
			(() => PullPOLE.OnPullRope = true, "pull", "WhenPullSomethingFinish", 6, () => !PlayerAnimationControll.PullAnimationState && PullPOLE.mission2clean),
			(() => bellring.PullBell = true, "TwoPull", "PullTheBell", 9, () => !bellring.PullBell),
		};
		foreach (var step in steps)
		{
			step.set();
			Engine.Frame();
			Assert.True(Playing(step.clip));
			player.SendMessage(step.evt, step.arg + 1);
			Assert.False(step.ended());
			player.SendMessage(step.evt, step.arg);
			Assert.True(step.ended());
			// OnPullRope is cleared after every step so it does not stay set into the next one.
			PullPOLE.OnPullRope = false;
		}
		player.SendMessage("WhenThrowStone", 4);
		Assert.True(flystone.PlayerThrowStone);
		// With chopping flagged and the player 0.5 from the tree, chop must not play. Boating then
		// forces idle.
		PlayerAnimationControll.PickAnimationState = CutTreeDown.GotoChopTree = true;
		player.transform.position = new Vector3(-4, 0, 0.5f);
		Engine.Frame();
		Assert.False(Playing("chop"));
		GoONBoat._BoatingState = true;
		Engine.Frame();
		Assert.True(Playing("idle"));
	}

	/// <summary>
	/// The first sickle is hidden after its pick and counts 1, which alone does not complete the
	/// step. The second sickle, plus one more frame, does.
	/// </summary>
	[Fact]
	public void D3_TwoPickedSicklesCompleteTheSickleStep()
	{
		Host.Add<CutAndGetMedicine>("quest");
		var first = Pick<pickUpsickle>(new Vector3(2, 0, 2));
		Assert.False(first.activeSelf);
		Assert.Equal(1, pickUpsickle.sickleCollection);
		Assert.False(CutAndGetMedicine.GetSickleComplete);
		Pick<pickUpsickle>(new Vector3(-2, 0, 2));
		Engine.Frame();
		Assert.True(CutAndGetMedicine.GetSickleComplete);
	}

	/// <summary>
	/// Before GetSickleComplete, walking to the medicine only sets pickUpMedicine._pickUpState and
	/// counts nothing. Once the sickles are done, a click away and back picks it: MedicineCount
	/// becomes 1 and the healer still logs not enough. pickFinish then hides the medicine and
	/// clears the state. At a count of 2 the healer logs got medicine.
	/// </summary>
	[Fact]
	public void D4_MedicineIsPickedAfterTheSicklesAndTheHealerCounts()
	{
		var healer = Box("healer", new Vector3(-3, 0, -3), "npc").AddComponent<NPCQuest>();
		var medicine = Box("medicine", new Vector3(2, 0, 2), "medicine");
		medicine.collider.isTrigger = true;
		medicine.AddComponent<pickUpMedicine>().thisObject = medicine;
		medicine.AddComponent<pickUp>().thisObject = medicine;
		Engine.Click(medicine.transform.position);
		Assert.True(Host.Until(() => pickUpMedicine._pickUpState));
		Assert.Equal(0, pickUp.MedicineCount);
		CutAndGetMedicine.GetSickleComplete = true;
		Engine.Click(Vector3.zero);
		Engine.Frame(30);
		Engine.Click(medicine.transform.position);
		Assert.True(Host.Until(() => Playing("pick")));
		Assert.Equal(1, pickUp.MedicineCount);
		Assert.Contains("not enough", Host.Output(() => Engine.Click(healer.transform.position)));
		player.SendMessage("pickFinish", 3);
		Engine.Frame();
		Assert.False(medicine.activeSelf || pickUpMedicine._pickUpState);
		pickUp.MedicineCount = 2;
		Assert.Contains("got medicine", Host.Output(() => Engine.Click(healer.transform.position)));
	}

	/// <summary>
	/// A tree click before the axe is picked does not start chopping. After the axe, five
	/// ChopTheTreeEnd/ChopTheTree pairs count five chops, and the sixth end event clears both chop
	/// flags. The tree then tips over: its z angle is about 20 degrees after 100 frames and settles
	/// between 90 and 90.3 after 600.
	/// </summary>
	[Fact]
	public void D5_FiveChopsWithTheAxeFellTheTree()
	{
		var tree = player.GetComponent<PlayerAnimationControll>().TreeGameObject.AddComponent<CutTreeDown>();
		Engine.Click(tree.transform.position);
		Assert.False(CutTreeDown.GotoChopTree);
		Pick<pickUpAxe>(new Vector3(2, 0, 2));
		Assert.True(pickUpAxe._AxeHasBeenPicked);
		Engine.Click(tree.transform.position);
		Assert.True(CutTreeDown.GotoChopTree);
		Assert.True(Host.Until(() => Playing("chop")));
		for (int i = 0; i < 5; i++) { player.SendMessage("ChopTheTreeEnd", 8); player.SendMessage("ChopTheTree", 7); }
		Assert.Equal(5, CutTreeDown.CutDownTreeCount);
		player.SendMessage("ChopTheTreeEnd", 8);
		Assert.False(PlayerAnimationControll.ChopTreeAnimationState || CutTreeDown.GotoChopTree);
		Engine.Frame(100);
		Assert.Equal(20f, tree.transform.eulerAngles.z, 0);
		Engine.Frame(500);
		Assert.InRange(tree.transform.eulerAngles.z, 90f, 90.3f);
	}

	/// <summary>
	/// MoveAnimationCon starts 0.05 from the click and walks there. It is given a 20000-frame
	/// budget to reach idle, and it must end within 0.01 of the point.
	/// </summary>
	[Fact]
	public void D6_ClickEasesThePlayerToTheTargetThenIdles()
	{
		Host.TopDown();
		Box("ground", new Vector3(0, -0.5f, 0), "ground", 30);
		var mover = Host.Add<MoveAnimationCon>("player", new Vector3(0.05f, 0, 0));
		mover.gameObject.AddComponent<Animation>();
		Engine.Click(Vector3.zero);
		Assert.True(mover.animation.IsPlaying("walk"));
		Assert.True(Host.Until(() => mover.animation.IsPlaying("Idle"), 20000));
		Assert.True(Vector3.Distance(mover.transform.position, Vector3.zero) < 0.01f);
	}

	/// <summary>
	/// A click sets the Animator's SetToWalk and moves the player 0.08 in the first frame, and the
	/// bool clears on arrival. Holding A sets SetToPick. The capsule height matches the
	/// ColliderHeight parameter of 1.5.
	/// </summary>
	[Fact]
	public void D7_AnimatorControllerWalksAtTwoAndPicksOnA()
	{
		var camera = Host.TopDown();
		Box("ground", new Vector3(0, -0.5f, 0), "ground", 30);
		var control = Host.Add<PlayerMoveControll>("player");
		control.SetCurrentCam = camera;
		control.PlayerAnimator = control.gameObject.AddComponent<Animator>();
		control.PlayerAnimator.SetFloat("ColliderHeight", 1.5f);
		control.gameObject.AddComponent<CapsuleCollider>();
		Engine.Click(new Vector3(1, 0, 0));
		Assert.True(control.PlayerAnimator.GetBool("SetToWalk"));
		Assert.Equal(0.08f, control.transform.position.magnitude, 3);
		Assert.True(Host.Until(() => !control.PlayerAnimator.GetBool("SetToWalk")));
		Engine.held.Add(KeyCode.A);
		Engine.Frame();
		Assert.True(control.PlayerAnimator.GetBool("SetToPick"));
		Assert.Equal(1.5f, control.GetComponent<CapsuleCollider>().height);
	}

	/// <summary>
	/// Key 2 starts pick. It is still playing after 100 frames in total and turns to idle on frame
	/// 101, about two seconds. With PlayerStateIDArray set to { 3 }, pressing 2 and then 1 leaves
	/// idle playing.
	/// </summary>
	[Fact]
	public void D8_KeyTwoPicksThenIdlesTwoSecondsLater()
	{
		var controller = Host.Add<PlayerAnimationControll2>("player");
		controller.gameObject.AddComponent<Animation>();
		Engine.held.Add(KeyCode.Alpha2);
		Engine.Frame();
		Engine.held.Clear();
		Assert.True(controller.animation.IsPlaying("pick"));
		Engine.Frame(99);
		Assert.True(controller.animation.IsPlaying("pick"));
		Engine.Frame();
		Assert.True(controller.animation.IsPlaying("idle"));
		controller.PlayerStateIDArray = new[] { 3 };
		Engine.held.Add(KeyCode.Alpha2);
		Engine.Frame();
		Engine.held.Clear();
		Engine.held.Add(KeyCode.Alpha1);
		Engine.Frame();
		Assert.True(controller.animation.IsPlaying("idle"));
	}
}
