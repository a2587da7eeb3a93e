// The game's scene, built in code as the editor would hold it: its objects, their components, and the
// values the Inspector would hold. The piece and explosion prefabs are kept out of the scene until the
// scripts copy them in. No art ships: textures and clips are named blank placeholders.
using System.Collections.Generic;
using UnityEngine;

public class Scene
{
	public readonly ScreenManager screenManager;
	public readonly PathManager pathManager;
	public readonly AIScript ai;
	public readonly PlayerScript player;
	public readonly SpiderScript spider;
	public readonly StartMenuScript menu;
	public readonly EndScreenScript endScreen;
	public readonly ScoreGUIScript hud;
	public readonly TutorialScript tutorial;
	public readonly List<GUITexture> guiTextures = new List<GUITexture>();
	public readonly List<GUIText> guiTexts = new List<GUIText>();

	public Scene()
	{
		Engine.Reset();
		Screen.width = 960;
		Screen.height = 640;
		Time.deltaTime = 1 / 60f;

		var light = new GameObject("Directional light");
		screenManager = light.AddComponent<ScreenManager>();
		pathManager = light.AddComponent<PathManager>();
		ai = light.AddComponent<AIScript>();

		var playerObject = Place(new GameObject("Player"), 0, 2.5f, 57);
		playerObject.transform.rotation = Quaternion.Euler(0, 180, 0);
		var controller = playerObject.AddComponent<CharacterController>();
		controller.height = 5;
		controller.radius = 1;
		controller.stepOffset = 0.5f;
		player = playerObject.AddComponent<PlayerScript>();
		var shield = Child(playerObject, "PowerShield", 0, 0, 0);
		var shieldScript = shield.AddComponent<PowerShieldScript>();
		Box(shield, 0, 0, 0, 8, 8, 8, true);
		shield.SetActive(false);
		var hand = Child(playerObject, "Hands", 0, 1, 1);
		hand.AddComponent<Animation>();
		hand.AddComponent<QuadScript>();
		hand.SetActive(false);
		var legSlide = Child(playerObject, "LegSlide", 0, -3, 0);
		legSlide.AddComponent<Animation>();
		legSlide.SetActive(false);

		var cameraObject = Place(new GameObject("Main Camera"), 0, 4.5f, 57);
		cameraObject.AddComponent<Camera>();

		var spiderObject = Place(new GameObject("Spider"), 0, 30, 2);
		spider = spiderObject.AddComponent<SpiderScript>();
		spider.playerScript = player;
		spiderObject.AddComponent<Animation>();
		Box(spiderObject, 0, 0, 0, 4, 4, 4, true);
		spiderObject.SetActive(false);
		var spiderPath = Place(new GameObject("SpiderPath"), 0, 15, 2);

		new GameObject("decoration").AddComponent<FS_rotateThis>();

		// The start menu, its splash and its loading screen.
		var menuObject = new GameObject("StartMenu");
		menu = menuObject.AddComponent<StartMenuScript>();
		menu.splashScreen = Gui("splashScreen", 0, 0, 960, 640);
		menu.startScreen = Gui("startScreen", 0, 0, 960, 640);
		menu.aboutScreen = Gui("aboutScreen", 0, 0, 960, 640);
		menu.creditScreen = Gui("creditScreen", 0, 0, 960, 640);
		menu.loadingScreen = Gui("loadingScreen", 0, 0, 960, 640);
		menu.loadingLogo = Gui("loadingLogo", 400, 240, 160, 160);
		menu.playButton = Gui("playButton", 380, 330, 200, 60);
		menu.aboutButton = Gui("aboutButton", 380, 250, 200, 60);
		menu.creditButton = Gui("creditButton", 380, 170, 200, 60);
		menu.exitButton = Gui("exitButton", 380, 90, 200, 60);
		menu.loadingText = Text("loadingText", "Loading...");
		menu.blackTexture = new Texture("black");
		menu.logo = Logos();
		menu.loadingRate = 5;

		// The end screen, with a loading screen of its own for Replay.
		var endObject = new GameObject("EndScreen");
		endScreen = endObject.AddComponent<EndScreenScript>();
		endScreen.endScreen = Gui("endScreen", 0, 0, 960, 640);
		endScreen.replayButton = Gui("replayButton", 180, 60, 160, 60);
		endScreen.menuButton = Gui("endMenuButton", 400, 60, 160, 60);
		endScreen.exitButton = Gui("endExitButton", 620, 60, 160, 60);
		endScreen.loadingScreen = Gui("endLoadingScreen", 0, 0, 960, 640);
		endScreen.loadingLogo = Gui("endLoadingLogo", 400, 240, 160, 160);
		endScreen.loadingText = Text("endLoadingText", "Loading...");
		endScreen.totalScoreText = Text("totalScoreText", "");
		endScreen.distance = Text("distance", "");
		endScreen.coins = Text("coins", "");
		endScreen.logo = Logos();
		endScreen.loadingRate = 5;

		// The HUD: its own GUITexture is the power meter's frame.
		var hudObject = new GameObject("GUIMeter");
		var meterFrame = hudObject.AddComponent<GUITexture>();
		meterFrame.texture = new Texture("meterFrame");
		meterFrame.enabled = false;
		guiTextures.Add(meterFrame);
		hud = hudObject.AddComponent<ScoreGUIScript>();
		hud.coin = Gui("coin", 20, 560, 60, 60, false);
		hud.powerMeter = Gui("powerMeter", 880, 200, 60, 240, false);
		hud.spider = Gui("spiderIcon", 20, 200, 60, 60, false);
		hud.resumeButton = Gui("resumeButton", 380, 330, 200, 60);
		hud.menuButton = Gui("pauseMenuButton", 380, 250, 200, 60);
		hud.exitButton = Gui("pauseExitButton", 380, 170, 200, 60);
		hud.transparentBG = Gui("transparentBG", 0, 0, 960, 640);
		hud.scoreText = Text("scoreText", "", false);
		hud.coinText = Text("coinText", "", false);
		hud.blackTexture = menu.blackTexture;
		hud.levelZeroPower = new Texture("levelZeroPower");
		hud.level12Power = new Texture("level12Power");
		hud.level25Power = new Texture("level25Power");
		hud.level37Power = new Texture("level37Power");
		hud.level50Power = new Texture("level50Power");
		hud.level62Power = new Texture("level62Power");
		hud.level75Power = new Texture("level75Power");
		hud.level87Power = new Texture("level87Power");
		hud.level100Power = new Texture("level100Power");
		hud.minimumPoint = 24;
		hud.maximunPoint = 100;
		hud.cinematicBarLength = 80;

		var tutorialObject = new GameObject("Tutorial");
		tutorial = tutorialObject.AddComponent<TutorialScript>();
		tutorial.playerScript = player;
		tutorial.aiScript = ai;
		tutorial.pathManagerScript = pathManager;
		tutorial.turnTexture = new Texture("turnTexture");
		tutorial.jumpTexture = new Texture("jumpTexture");
		tutorial.slideTexture = new Texture("slideTexture");
		tutorial.tiltTexture = new Texture("tiltTexture");
		tutorial.upArrow = new Texture("upArrow");
		tutorial.downArrow = new Texture("downArrow");
		tutorial.leftArrow = new Texture("leftArrow");
		tutorial.rightArrow = new Texture("rightArrow");
		tutorial.tiltSymbol = new Texture("tiltSymbol");
		tutorial.showTextureLimit = 90;

		// The Inspector's references between the scene's objects.
		ai.dirLight = light;
		ai.playerScript = player;
		ai.screenManager = screenManager;
		ai.tileGaps = 30;
		ai.startPosition = new Vector3(0, 0, 27);
		ai.totalPathObjects = 10;
		ai.noOfPathTypes = 11;

		player.dirLight = light;
		player.screenManager = screenManager;
		player.spiderScript = spider;
		player.cameraObject = cameraObject;
		player.hand = hand;
		player.legSlide = legSlide;
		player.spider = spiderObject;
		player.spiderPath = spiderPath;
		player.powerShield = shield;
		player.heavyBreathing = new AudioClip("heavyBreathing");
		player.running = new AudioClip("running");
		player.forestSound = new AudioClip("forestSound");
		player.soundCoin = new AudioClip("coin");
		player.soundPowerUp = new AudioClip("powerUp");
		player.GUIMeterTexture = meterFrame;
		player.powerMeterTexture = hud.powerMeter;
		player.spiderTexture = hud.spider;
		player.coinTexture = hud.coin;
		player.scoreText = hud.scoreText;
		player.coinText = hud.coinText;
		player.speed = 30;

		menu.screenManager = endScreen.screenManager = screenManager;
		menu.playerScript = endScreen.playerScript = player;
		menu.pathManager = endScreen.pathManager = pathManager;
		menu.aiScript = endScreen.aiScript = ai;
		menu.spiderScript = endScreen.spiderScript = spider;
		menu.guiScript = endScreen.guiScript = hud;
		menu.startScreenObject = endScreen.startScreenObject = menuObject;
		menu.endScreenObject = endScreen.endScreenObject = endObject;

		hud.playerOb = playerObject;
		hud.spiderOb = spiderObject;
		hud.playerScript = player;
		hud.aiScript = ai;
		hud.screenManager = screenManager;

		shieldScript.gorillaExplosion = Asset(new GameObject("gorillaExplosion"));
		shieldScript.straightTreexplosion = Asset(new GameObject("straightTreeExplosion"));
		shieldScript.brokenTreeExplosion = Asset(new GameObject("brokenTreeExplosion"));
		shieldScript.stoneExplosion = Asset(new GameObject("stoneExplosion"));

		Pieces();
	}

	// The piece prefabs, two units long and scaled by scaleSize when pooled; a ground top lies at the
	// piece's own height. Counts are 10 each, as the tutorial reads indices 0..9.
	void Pieces()
	{
		var p = pathManager;
		p.straight_path = Piece("straight_path", 1.2f);
		var powerUp = Child(p.straight_path, "power_up", 0, 0.15f, 0);
		powerUp.AddComponent<PowerUpScript>();
		Box(powerUp, 0, 0, 0, 0.15f, 0.15f, 0.15f, true);
		powerUp.SetActive(false);

		p.left_path = Piece("left_path", 2);
		p.right_path = Piece("right_path", 2);

		// A trunk across the path at head height: slide under it.
		p.brokentree_path = Piece("brokentree_path", 1.2f);
		Box(Child(p.brokentree_path, "treenew2", 0, 0.3f, 0.3f), 0, 0, 0, 1.2f, 0.2f, 0.2f);

		// Stones across the path, low enough to jump.
		p.stone_path = Piece("stone_path", 1.2f);
		Box(Child(p.stone_path, "stones", 0, 0.05f, 0.3f), 0, 0, 0, 1.2f, 0.1f, 0.1f);

		// A trunk on one side of the path: steer round it.
		p.straighttree_path = Piece("straighttree_path", 1.2f);
		Box(Child(p.straighttree_path, "Cube", 0.25f, 0.3f, 0), 0, 0, 0, 0.4f, 0.6f, 0.2f);

		// A gap across the path but for a narrow strip on one side: jump it or steer onto the strip.
		p.broken_path = Piece("broken_path", 0);
		Ground(p.broken_path, 0, -0.7f, 1.2f, 0.6f);
		Ground(p.broken_path, 0, 0.7f, 1.2f, 0.6f);
		Ground(p.broken_path, 0.5f, 0, 0.2f, 0.8f);

		// A gap across the whole path, with the river's water in it: jump it.
		p.river_path = Piece("river_path", 0);
		Ground(p.river_path, 0, -0.7f, 1.2f, 0.6f);
		Ground(p.river_path, 0, 0.7f, 1.2f, 0.6f);
		var water = Child(p.river_path, "water", 0, -0.3f, 0);
		water.AddComponent<Renderer>();
		water.AddComponent<ScrollUVWater>();

		p.leftGorilla_path = Gorilla("leftGorilla_path");
		p.rightGorilla_path = Gorilla("rightGorilla_path");
		p.uphill_path = Hill("uphill_path");
		p.downhill_path = Hill("downhill_path");

		p.straightPathObjectCount = p.brokenPathObjectCount = p.straightTreePathObjectCount = p.brokenTreePathObjectCount = 10;
		p.stonePathObjectCount = p.leftPathObjectCount = p.rightPathObjectCount = p.rightGorillaPathObjectCount = 10;
		p.leftGorillaPathObjectCount = p.riverPathObjectCount = p.uphillPathObjectCount = p.downhillPathObjectCount = 10;
		p.scaleSize = 15;
	}

	// A piece with a ground of the given width (0 for none) and three coin rows, left, middle and right,
	// hidden until the track lights one.
	GameObject Piece(string name, float width)
	{
		var piece = Asset(new GameObject(name));
		if (width > 0) Ground(piece, 0, 0, width, 2);
		foreach (var (row, x) in new[] { ("left", -0.35f), ("middle", 0f), ("right", 0.35f) })
		{
			var coins = Child(piece, row, x, 0, 0);
			for (int i = 0; i < 5; i++)
			{
				var coin = Child(coins, "Coins", 0, 0.15f, -0.8f + 0.4f * i);
				coin.AddComponent<PowerUpScript>();
				Box(coin, 0, 0, 0, 0.1f, 0.1f, 0.1f, true);
			}
			coins.SetActive(false);
		}
		return piece;
	}

	void Ground(GameObject piece, float x, float z, float width, float length) =>
		Box(Child(piece, "ground", x, -0.1f, z), 0, 0, 0, width, 0.2f, length);

	// The gorilla waits hidden above its piece until the runner comes near, then falls to the ground.
	GameObject Gorilla(string name)
	{
		var piece = Piece(name, 1.2f);
		var howl = Child(piece, "Gorilla_Howl", 0, 2.5f, -0.5f);
		howl.AddComponent<GorillaScript>().gravity = 20;
		var controller = howl.AddComponent<CharacterController>();
		controller.height = 4;
		controller.radius = 1;
		controller.stepOffset = 0.5f;
		Child(howl, "gorilla", 0, 0, 0).AddComponent<Animation>();
		Box(Child(howl, "Gorilla_HowlColl", 0, 0, 0), 0, 0, 0, 0.4f, 0.3f, 0.2f);
		howl.SetActive(false);
		return piece;
	}

	// Ten steps along the piece's local x, each no higher than the runner's stepOffset once scaled,
	// rising by elavation (5) from 0.55 above the piece's height, where the track lays it. Pooled with
	// a -90 degree turn it climbs along the track; with +90 it falls, as the downhill piece.
	GameObject Hill(string name)
	{
		var piece = Asset(new GameObject(name));
		for (int k = 0; k < 10; k++)
		{
			float top = (0.55f + 0.5f * (k + 1)) / 15;
			Box(Child(piece, "ground", -0.9f + 0.2f * k, 0, 0), 0, (top - 0.2f) / 2, 0, 0.2f, top + 0.2f, 1.2f);
		}
		return piece;
	}

	Texture[] Logos()
	{
		var logos = new Texture[19];
		for (int i = 0; i < logos.Length; i++) logos[i] = new Texture("logo" + i);
		return logos;
	}

	GUITexture Gui(string name, float x, float y, float width, float height, bool enabled = true)
	{
		var gui = new GameObject(name).AddComponent<GUITexture>();
		gui.texture = new Texture(name);
		gui.pixelInset = new Rect(x, y, width, height);
		gui.enabled = enabled;
		guiTextures.Add(gui);
		return gui;
	}

	GUIText Text(string name, string text, bool enabled = true)
	{
		var gui = new GameObject(name).AddComponent<GUIText>();
		gui.text = text;
		gui.enabled = enabled;
		guiTexts.Add(gui);
		return gui;
	}

	static GameObject Asset(GameObject prefab)
	{
		Engine.Asset(prefab);
		return prefab;
	}

	static GameObject Place(GameObject o, float x, float y, float z)
	{
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, z);
		return child;
	}

	static void Box(GameObject o, float x, float y, float z, float width, float height, float length, bool trigger = false)
	{
		var box = o.AddComponent<BoxCollider>();
		box.center = new Vector3(x, y, z);
		box.size = new Vector3(width, height, length);
		box.isTrigger = trigger;
	}
}
