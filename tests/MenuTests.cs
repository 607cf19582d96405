/*
 * Checks the main menu and small in-game scripts by sending OnClick messages to button objects,
 * clicking collider areas and stepping frames. Menu fills every public GameObject field of
 * MainMenu with a fresh object, gives the music button a sprite and playing audio, adds flower and
 * bird prefabs and two click areas, and runs one frame. Bird builds a tagged prefab flyer with
 * given textures. Level loads, quit requests, active flags, time scale, sprite names and spawn
 * counts are read back after each step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static MainMenu Menu()
	{
		Host.Scene();
		var menu = Host.Add<MainMenu>("MainMenu");
		// Reflection picks only public fields typed GameObject; each new object is named after its
		// field.
		foreach (var f in typeof(MainMenu).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			f.SetValue(menu, Host.Make(f.Name));
		menu.buttonBGM.AddComponent<UISprite>().spriteName = "music_01";
		menu.audioController.AddComponent<AudioSource>().Play();
		menu.flowerParticle = Host.Make("flower", tag: "Flower", prefab: true);
		menu.bird = Host.Make("bird", tag: "bird", prefab: true);
		Host.Make("treeClickArea", new Vector3(-3, 0, 0)).AddComponent<Collider>();
		Host.Make("mountainClickArea", new Vector3(3, 1, 0)).AddComponent<Collider>();
		Engine.Frame();
		return menu;
	}

	/// <summary>
	/// The prefab tag is "Bird" with a capital B, the tag A5 counts.
	/// </summary>
	static AnimationControl Bird(Texture2D[] textures)
	{
		var bird = Host.Make("bird", tag: "Bird", prefab: true);
		bird.AddComponent<Renderer>();
		var flight = bird.AddComponent<AnimationControl>();
		flight.textures = textures;
		return flight;
	}

	[Fact]
	public void A1_MenuButtonsLoadLevelsQuitHideAndSwitchMusic()
	{
		var menu = Menu();
		// The order matters: after level 4 the last button loads 1 again, so each assertion sees
		// the level change.
		foreach (var (button, level) in new[] { (menu.buttonStart, 1), (menu.buttonGame2, 2), (menu.buttonGame3, 3), (menu.buttonGame4, 4), (menu.buttonGame1, 1) })
		{
			button.SendMessage("OnClick");
			// A frame runs before loadedLevel is read, so the load is expected to finish within
			// that frame.
			Engine.Frame();
			Assert.Equal(level, Application.loadedLevel);
		}
		menu.buttonClose.SendMessage("OnClick");
		Assert.True(Engine.quitCalled);
		menu.buttonHide.SendMessage("OnClick");
		Assert.True(!menu.BottonManager.activeSelf && menu.HideManager.activeSelf);
		menu.buttonBack.SendMessage("OnClick");
		Assert.True(menu.BottonManager.activeSelf && !menu.HideManager.activeSelf);
		var sprite = menu.buttonBGM.GetComponent<UISprite>();
		menu.buttonBGM.SendMessage("OnClick");
		// The music button toggles between the sprites music_01 and music_03, stopping and
		// restarting the audio; any other sprite name leaves both as they are.
		Assert.Equal(("music_03", false), (sprite.spriteName, menu.audioController.audio.isPlaying));
		menu.buttonBGM.SendMessage("OnClick");
		Assert.Equal(("music_01", true), (sprite.spriteName, menu.audioController.audio.isPlaying));
		sprite.spriteName = "other";
		menu.buttonBGM.SendMessage("OnClick");
		Assert.Equal(("other", true), (sprite.spriteName, menu.audioController.audio.isPlaying));
	}

	[Fact]
	public void A2_MenuSpawnsFlowersAndBirdsUpToThreeAndSailsTheBoats()
	{
		var menu = Menu();
		menu.boat01Speed = 1;
		menu.boat02Speed = 2;
		// Four tree clicks give three flowers, each expected 0.5 below the click height of 0.
		for (int i = 0; i < 4; i++) Engine.Click(new Vector3(-3, 0, 0));
		var flowers = GameObject.FindGameObjectsWithTag("Flower");
		Assert.Equal(3, flowers.Length);
		Assert.Equal(-0.5f, flowers[0].transform.position.y, 3);
		Engine.Click(new Vector3(3, 1, 0));
		Engine.Click(new Vector3(3, 1, 0));
		// Two mountain clicks give three birds; the first sits exactly at the click with z -0.5
		// and all stay within 0.5 of it on x and y.
		var birds = GameObject.FindGameObjectsWithTag("bird");
		Assert.Equal(3, birds.Length);
		Assert.True(new Vector3(3, 1, -0.5f) == birds[0].transform.position);
		Assert.All(birds, b => Assert.True(Mathf.Abs(b.transform.position.x - 3) <= 0.5f && Mathf.Abs(b.transform.position.y - 1) <= 0.5f));
		Engine.Frame(136);
		Assert.InRange(menu.boat01.transform.position.x, 2.9f, 3f);
		Assert.InRange(menu.boat02.transform.position.x, 5.8f, 6f);
		Engine.Frame(100);
		Assert.InRange(menu.boat01.transform.position.x, 4.9f, 5f);
		// By now boat02 has turned back toward smaller x while boat01 still moves forward.
		Assert.InRange(menu.boat02.transform.position.x, 2f, 2.2f);
	}

	[Fact]
	public void A3_EachBoatReversesOnItsOwnTimer()
	{
		Host.Scene();
		var sail = Host.Add<BoatSail>("sail");
		sail.boat01 = Host.Make("1"); sail.boat02 = Host.Make("2"); sail.boat03 = Host.Make("3"); sail.boat04 = Host.Make("4");
		sail.boat01Speed = 1; sail.boat02Speed = 1; sail.boat03Speed = 2; sail.boat04Speed = -1;
		sail.boat01SailingTime = 1; sail.boat02SailingTime = 2; sail.boat03SailingTime = 1; sail.boat04SailingTime = 4;
		// 150 frames is 3 s. Turning each boat after every SailingTime gives boat01 +1 -1 +1 = 1,
		// boat02 +2 -1 = 1, boat03 +2 -2 +2 = 2, and boat04 -3 with no turn before 4 s.
		Engine.Frame(150);
		Assert.Equal(new[] { 1f, 1f, 2f, -3f }, new[] { sail.boat01, sail.boat02, sail.boat03, sail.boat04 }.Select(b => (float)System.Math.Round(b.transform.position.x, 1)));
	}

	[Fact]
	public void A4_PauseContinueAndBackSetTheTimeScale()
	{
		Host.Scene();
		var game = Host.Add<GameController>("game");
		game.buttonPause = Host.Make("pause"); game.buttonContinue = Host.Make("continue"); game.buttonBack = Host.Make("back");
		game.pauseManager = Host.Make("pauseManager");
		game.pauseManager.SetActive(false);
		Engine.Frame();
		game.buttonPause.SendMessage("OnClick");
		Assert.Equal((true, false, 0f), (game.pauseManager.activeSelf, game.buttonPause.activeSelf, Time.timeScale));
		game.buttonContinue.SendMessage("OnClick");
		Assert.Equal((false, true, 1f), (game.pauseManager.activeSelf, game.buttonPause.activeSelf, Time.timeScale));
		// Time scale is set to 0 first, to show that Back restores it to 1 as well as loading
		// level 0.
		Time.timeScale = 0;
		game.buttonBack.SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal((0, 1f), (Application.loadedLevel, Time.timeScale));
	}

	[Fact]
	public void A5_MountainClickSpawnsThreeSetUpBirdsUntilFifteenLive()
	{
		Host.Scene();
		var game = Host.Add<Game1>("game");
		game.bird = Bird(new[] { new Texture2D(1, 1) }).gameObject;
		Host.Make("mountainClickArea", new Vector3(2, 0, 0)).AddComponent<Collider>();
		// One click spawns three birds with lifeTime 40, yLimit 10, speed 3, repeatTime 0.03 and a
		// scale of 0.06.
		Engine.Click(new Vector3(2, 0, 0));
		var birds = GameObject.FindGameObjectsWithTag("Bird");
		Assert.Equal(3, birds.Length);
		var flight = birds[0].GetComponent<AnimationControl>();
		Assert.Equal((40f, 10f, 3f, 0.03f), (flight.lifeTime, flight.yLimit, flight.speed, flight.repeatTime));
		Assert.Equal(0.06f, birds[0].transform.localScale.x, 4);
		// Seven clicks would make 21 birds, but the count stops at 15.
		for (int i = 0; i < 6; i++) Engine.Click(new Vector3(2, 0, 0));
		Assert.Equal(15, GameObject.FindGameObjectsWithTag("Bird").Length);
	}

	[Fact]
	public void A6_GrassStepsItsTexturesAndWraps()
	{
		Host.Scene();
		var game = Host.Add<Game2>("game");
		game.grass = Host.Make("grass");
		game.grass.AddComponent<Renderer>();
		game.textures = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		game.repeatTime = 1;
		// After one frame the grass already shows texture 1, then it moves one step every 50
		// frames (repeatTime 1) and wraps from 2 back to 0.
		Engine.Frame();
		Assert.Same(game.textures[1], game.grass.renderer.material.mainTexture);
		Engine.Frame(50);
		Assert.Same(game.textures[2], game.grass.renderer.material.mainTexture);
		Engine.Frame(50);
		Assert.Same(game.textures[0], game.grass.renderer.material.mainTexture);
	}

	[Fact]
	public void A7_HouseClickSwitchesTheLight()
	{
		Host.Scene();
		var game = Host.Add<Game2Manager>("game");
		game.houselight = Host.Make("light");
		Host.Make("HouseCollider").AddComponent<Collider>();
		Host.Make("field", new Vector3(3, 0, 0)).AddComponent<Collider>();
		Engine.Frame();
		// A click on HouseCollider toggles the light; a click on another collider leaves it alone.
		Engine.Click(Vector3.zero);
		Assert.False(game.houselight.activeSelf);
		Engine.Click(new Vector3(3, 0, 0));
		Assert.False(game.houselight.activeSelf);
		Engine.Click(Vector3.zero);
		Assert.True(game.houselight.activeSelf);
		// At half time scale two clicks one frame apart must still leave the light on.
		Time.timeScale = 0.5f;
		Engine.Click(Vector3.zero);
		Engine.Frame();
		Engine.Click(Vector3.zero);
		Assert.True(game.houselight.activeSelf);
	}

	[Fact]
	public void A8_BirdStepsTexturesMovesAndDies()
	{
		Host.Scene();
		var textures = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		var prefab = Bird(textures);
		// repeatTime 0.1 is five frames per texture and speed 2 to the right; copies made later
		// take the values set here.
		prefab.repeatTime = 0.1f; prefab.direction = Vector3.right; prefab.speed = 2; prefab.lifeTime = 1;
		var bird = (GameObject)Object.Instantiate(prefab.gameObject);
		Engine.Frame();
		// The first texture is read after a frame, since the starting index is not fixed.
		int first = System.Array.IndexOf(textures, bird.renderer.material.mainTexture);
		Engine.Frame(5);
		Assert.Same(textures[(first + 1) % 3], bird.renderer.material.mainTexture);
		// Six frames at 0.02 s and speed 2 give x 0.24.
		Assert.Equal(0.24f, bird.transform.position.x, 3);
		Engine.Frame(45);
		Assert.True(bird == null);
		// Moving up past yLimit 0.1 is expected to remove the bird within five frames, well before
		// its lifetime.
		prefab.direction = Vector3.up; prefab.yLimit = 0.1f;
		bird = (GameObject)Object.Instantiate(prefab.gameObject);
		Engine.Frame(5);
		Assert.True(bird == null);
		// With isDestroy false the bird outlasts its one-second lifetime by ten frames.
		prefab.isDestroy = false;
		bird = (GameObject)Object.Instantiate(prefab.gameObject);
		Engine.Frame(60);
		Assert.True(bird != null);
	}
}
