// The example host: does the Unity player's part and no more. It builds each scene's objects with
// the names, tags and Inspector values the scripts use, starts in Title, runs frames of 1/30 s and
// reads commands from standard input. Arguments: a random seed, a screen width and height, a platform.
using System;
using UnityEngine;

public static class Host {
	public static void Main (string[] args) {
		// Width and height are read only as a pair: with exactly two arguments the second is
		// ignored and the screen stays 1136 x 640. The platform must be a RuntimePlatform name,
		// Android or IPhonePlayer, or Enum.Parse throws.
		Begin(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 2 ? int.Parse(args[1]) : 1136, args.Length > 2 ? int.Parse(args[2]) : 640,
			args.Length > 3 ? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[3]) : RuntimePlatform.Android);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>
	/// Resets the static state the scripts share and sets Engine.build before Load calls it. It
	/// then runs one frame, so the Title scripts get Awake and Start before the first command.
	/// </summary>
	public static void Begin (int seed, int width, int height, RuntimePlatform platform = RuntimePlatform.Android) {
		Application.platform = platform;
		UnityEngine.Random.seed = seed;
		Screen.width = width;
		Screen.height = height;
		Input.mouseHeld = Engine.quit = false;
		Engine.build = Build;
		Engine.Load("Title");
		Engine.Frame();
	}

	// One command; each but wait and show runs one frame.
	public static void Do (string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
			case "press":
				// mouseDown lasts only this frame, since Frame clears it at its end, while
				// mouseHeld stays until release. Example with the Title camera: press 568 220
				// points at world (0, -100), the middle of PlayButton. A press without two numbers
				// throws, which ends Main.
				Input.mouseDown = Input.mouseHeld = true;
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				break;
			case "move":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				break;
			case "release":
				Input.mouseUp = true;
				Input.mouseHeld = false;
				break;
			case "key":
				// The name must be a KeyCode member (None, Escape, Menu, Home); GetKey sees it for
				// this frame only.
				Input.key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				break;
			case "wait":
				// The frame count is seconds / deltaTime, rounded: wait 1 runs 30 frames, and wait
				// 0.01 gives 0.3, which rounds to 0 and runs none.
				for (int frame = 0; frame < Math.Round(float.Parse(words[1]) / Time.deltaTime); frame++) Engine.Frame();
				return;
			case "show":
				Show();
				return;
			// An empty line or an unknown word also runs no frame.
			default:
				return;
		}
		// The frame comes after the input is set, so its scripts see this command; the frame then
		// clears the press, release and key.
		Engine.Frame();
	}

	/// <summary>
	/// Lists live objects in creation order, so anything under an inactive parent or with a
	/// disabled Renderer is left out. An object with no texture prints its material name instead.
	/// </summary>
	static void Show () {
		foreach (GameObject g in Engine.Live()) {
			Renderer r = g.renderer;
			if (r != null && r.enabled) Console.WriteLine(g.name + " " + g.transform.position + " " + (r.material.mainTexture != null ? r.material.mainTexture.name : r.material.name));
		}
		foreach (GameObject g in Engine.Live()) {
			if (g.camera != null) Console.WriteLine(g.name + " " + g.camera.rect + " " + g.camera.orthographicSize);
		}
	}

	/// <summary>
	/// Engine.Load calls this with the scene name; any other name builds nothing and leaves an
	/// empty scene.
	/// </summary>
	static void Build (string level) {
		if (level == "Title") Title();
		if (level == "Description") Description();
		if (level == "Play") Play();
		if (level == "Result") Result();
	}

	// Every scene's camera at z = -50 with size 320: at 1136 x 640, screen (x, y) sees world (x - 568, y - 320).
	// The backgrounds have boxes: pointing off a button onto them cancels its press.
	static void Title () {
		MainCamera(0, 0);
		// Rays start at the camera's z of -50 and take the nearest box. A button box at z 0 with
		// depth 10 is met at 45 and this background at 85, so buttons win where they cover it.
		Box(Plane("Background", 0, 0, 40, null, "bg_title"), 1136, 640, 10);
		// Buttons get a plane with no texture; the on and off textures go to the script.
		start play = Box(Plane("PlayButton", 0, -100, 0, null, null), 200, 60, 10).AddComponent<start>();
		play.onTexture = Art("play_on");
		play.offTexture = Art("play_off");
		explanation description = Box(Plane("DescriptionButton", 0, -180, 0, null, null), 200, 60, 10).AddComponent<explanation>();
		description.onTexture = Art("description_on");
		description.offTexture = Art("description_off");
		goodApp osusume = Box(Plane("OsusumeButton", -300, -250, 0, null, null), 200, 60, 10).AddComponent<goodApp>();
		osusume.onTexture = Art("osusume_on");
		osusume.offTexture = Art("osusume_off");
		ranking board = Box(Plane("RankingButton", 300, -250, 0, null, null), 200, 60, 10).AddComponent<ranking>();
		board.onTexture = Art("ranking_on");
		board.offTexture = Art("ranking_off");
		new GameObject("Title").AddComponent<Title>();
		new GameObject("BestScore").AddComponent<BestScore>();
		GameObject ad = new GameObject("AdBanner");
		ad.tag = "Ad";
		// Inactive, so FindWithTag("Ad") misses it. A copy made by Instantiate is active, because
		// Copy sets active on a copy without a parent.
		ad.active = false;
		AdController banner = ad.AddComponent<AdController>();
		banner.mediaId = "media";
		banner.spotId = 1;
		banner.rotationTime = 30;
		new GameObject("AdStir").AddComponent<AdStir>().AdPrefab = ad;
		new GameObject("AndroidBackBtn").AddComponent<AndroidBackBtn>();
		UIViewport viewport = Camera("ViewportCamera", 0, 0).gameObject.AddComponent<UIViewport>();
		viewport.topLeft = Make("TopLeft", -200, 200, 0, null).transform;
		viewport.bottomRight = Make("BottomRight", 200, 0, 0, null).transform;
	}

	static void Description () {
		MainCamera(0, 0);
		top back = Box(Plane("TitleButton", 0, -250, 0, null, null), 200, 60, 10).AddComponent<top>();
		back.onTexture = Art("title_on");
		back.offTexture = Art("title_off");
		BgChanger changer = new GameObject("BgChanger").AddComponent<BgChanger>();
		changer.bgPlane = Box(Plane("BgPlane", 0, 0, 40, null, "bg_description"), 1136, 640, 10);
		changer.bgPlane4s = Box(Plane("BgPlane4s", 0, 0, 40, null, "bg_description_4s"), 1136, 640, 10);
		changer.bgPlane4s.active = false;
		new GameObject("AndroidBackBtn").AddComponent<AndroidBackBtn>();
	}

	// The world scrolls right inside MoveObject: its camera sees screen (x, y) at world
	// (x - 568 + MoveObject x, y - 520); the UI camera sees screen (x, y) at world (x - 568, y + 2680).
	static void Play () {
		new GameObject("GameLevel").AddComponent<GameLevel>();
		Bgm bgm = new GameObject("Bgm").AddComponent<Bgm>();
		bgm.gameObject.AddComponent<AudioSource>();
		bgm.nomalBgm = Sound("nomalBgm");
		bgm.specialBgm = Sound("specialBgm");

		GameObject stage = Box(Plane("Stage", 0, 0, 0, null, null), 1545, 100, 10);
		stage.AddComponent<Stage>();
		// Stage and Target are inactive templates for the generators, so they get no frame calls,
		// triggers or raycast hits. Their copies from Instantiate come out active.
		stage.active = false;
		GameObject target = Box(Plane("Target", 0, 0, 0, null, null), 80, 60, 10);
		target.tag = "target";
		target.AddComponent<AudioSource>().clip = Sound("hit");
		Target faces = target.AddComponent<Target>();
		faces.damage_effect1 = Art("damage_effect1");
		faces.damage_effect2 = Art("damage_effect2");
		Plane("HitDamage", 0, 0, -2, target, null);
		target.active = false;
		GameObject generater = new GameObject("Generater");
		generater.AddComponent<StageGenerater>().stagePref = stage;
		generater.AddComponent<TargetGenerater>().targetPref = target;
		generater.AddComponent<Score>();

		GameObject moveObject = new GameObject("MoveObject");
		MoveController mover = moveObject.AddComponent<MoveController>();
		moveObject.AddComponent<Timer>();
		// Under MoveObject, so its world x follows MoveObject's. The renderer starts disabled, so
		// show leaves it out.
		GameObject hitter = Box(Plane("Hitter", -400, -364.7146f, 0, moveObject, "Textures/player3"), 60, 320, 20);
		hitter.tag = "hitter";
		hitter.renderer.enabled = false;
		hitter.AddComponent<Hitter>();
		Box(Make("EndLine", 0, -200, 0, moveObject), 10, 1000, 20).AddComponent<EndScript>();
		// Parented after Make, so its (0, -200) becomes relative to MoveObject, still at the
		// origin; from then on the camera scrolls with MoveObject.
		MainCamera(0, -200).transform.parent = moveObject.transform;
		Make("HitterPosition", 200, -364.7146f, 0, null);
		Box(Make("BgStage", 0, -200, 40, null), 1136, 640, 10);
		Box(Make("StartCube", 200, -364.7146f, 0, null), 40, 40, 20).tag = "startCube";

		Player player = Make("Player", -450, -300, 0, null).AddComponent<Player>();
		player.gameObject.AddComponent<AudioSource>();
		player.chargeClip = Sound("charge");
		player.shotClip = Sound("shot");
		Plane("Chara", 0, 0, 0, player.gameObject, "Textures/player1");
		Plane("PlayGuidance", 150, 0, 0, player.gameObject, "guidance");

		// UI camera at y 3000: RendaBtn at world (400, 2800) sits at screen (968, 120), since 400
		// + 568 = 968 and 2800 - 2680 = 120.
		Camera ui = Camera("UICamera", 0, 3000);
		ui.gameObject.AddComponent<AudioSource>().clip = Sound("cutin");
		CutIn cutIn = ui.gameObject.AddComponent<CutIn>();
		cutIn.cutin = Make("Cutin", 0, 0, 0, null);
		Plane("CutinChara", -67.3f, 4.42f, 40, cutIn.cutin, "cutin_chara");
		cutIn.cutin.active = false;
		GameObject rendaBtn = Box(Plane("RendaBtn", 400, 2800, 0, null, "renda"), 150, 100, 10);
		rendaBtn.AddComponent<RendaBtn>();
		rendaBtn.active = false;
		cutIn.renda = mover.rendaBtn = rendaBtn;
		cutIn.moveObj = moveObject;
		mover.uiCamera = ui;
	}

	static void Result () {
		Camera camera = MainCamera(0, 0);
		Result result = new GameObject("Result").AddComponent<Result>();
		result.rankPlane = Plane("RankPlane", 0, 150, 10, null, null);
		UIButtonAction buttons = new GameObject("UIButtons").AddComponent<UIButtonAction>();
		buttons.uiCamera = camera;
		buttons.onTextureTitle = Art("title_on");
		buttons.offTextureTitle = Art("title_off");
		buttons.onTextureRetry = Art("retry_on");
		buttons.offTextureRetry = Art("retry_off");
		buttons.windowTexture = Art("window");
		Box(Plane("TitleButton", -200, -250, 0, buttons.gameObject, null), 200, 60, 10);
		Box(Plane("RetryButton", 200, -250, 0, buttons.gameObject, null), 200, 60, 10);
		Plane("Window", 0, 0, 20, buttons.gameObject, null);
		new GameObject("SendScoreRanking").AddComponent<SendScoreRanking>();
	}

	/// <summary>
	/// The parent is set first, so x, y, z are local to it; with no parent they are world
	/// coordinates.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, GameObject parent) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The scale is the collider's box size and moves no child, since a child's position here adds
	/// only its parent's position.
	/// </summary>
	static GameObject Box (GameObject g, float width, float height, float depth) {
		g.transform.localScale = new Vector3(width, height, depth);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Plane (string name, float x, float y, float z, GameObject parent, string texture) {
		GameObject g = Make(name, x, y, z, parent);
		g.AddComponent<Renderer>().material.mainTexture = texture == null ? null : Art(texture);
		return g;
	}

	/// <summary>
	/// All cameras sit at z -50 with the default orthographicSize 320 and a full rect. A pixel is
	/// then 640 / screen height units: 1 at 640 high, 2/3 at 960.
	/// </summary>
	static Camera Camera (string name, float x, float y) {
		return Make(name, x, y, -50, null).AddComponent<Camera>();
	}

	static Camera MainCamera (float x, float y) {
		Camera camera = Camera("Main Camera", x, y);
		camera.gameObject.tag = "MainCamera";
		return camera;
	}

	// Art and sounds the scenes set by hand, as named assets.
	static Texture Art (string name) {
		// Each call makes a new object, so equal names do not mean the same Texture.
		return new Texture { name = name };
	}

	static AudioClip Sound (string name) {
		return new AudioClip { name = name };
	}
}
