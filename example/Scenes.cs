/*
 * Registers the two scene builders under the names "jump" and "super" and builds each scene from
 * code. Host.Load runs a builder with waking suspended, then wakes the root objects. Within an
 * object, Awake runs in the order its components were added, so the order of AddComponent calls
 * matters. Templates such as blocks, coins and fly-coins are built like scene objects and then
 * taken out of the scene with Host.Prefab, so only their instantiated copies live in it. Every
 * script field is filled here before any Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes in code, as a Unity scene would hold them: the objects that the scripts
/// look up by name, the prefabs, texts and panels, every script attached and its fields wired.
/// Textures, materials and clips are blank named placeholders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Registering a name again replaces its builder.
		Host.Register("jump", Jump);
		Host.Register("super", Super);
	}

	/// <summary>
	/// The coordinates are local to the parent when there is one, and world coordinates for a root
	/// object.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A hidden object stays out of active-only lookups and the wake pass, but Find with
	/// inactiveToo still returns it.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>An object with a box collider: its scale is the box's size.</summary>
	static GameObject Solid(string name, Vector3 position, Vector3 scale, bool trigger = false, string tag = "Untagged")
	{
		// Solid objects are always created at the root. Callers that need nesting set the parent
		// afterwards, as blocktop does.
		GameObject go = Make(name, null, position.x, position.y, position.z);
		go.transform.localScale = scale;
		go.tag = tag;
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		return go;
	}

	static Text Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	/// <summary>The eleven skins, id1 to id11, on a script's fields of those names.</summary>
	static void Skins(MonoBehaviour script)
	{
		// Each script passed here must declare public fields named id1 through id11, or GetField
		// returns null.
		for (int i = 1; i <= 11; i++) script.GetType().GetField("id" + i).SetValue(script, new Texture("id" + i));
	}

	static GameObject Coin(string name, string tag)
	{
		// A 0.3 trigger cube at the origin. The tag tells the coin's kind apart, for example
		// "Coins" or "Coinsx2".
		GameObject coin = Solid(name, Vector3.zero, Vector3.one * 0.3f, true, tag);
		// The coin leaves the scene at once, so only copies made later can be touched.
		return Host.Prefab(coin);
	}

	/// <summary>The main mode: a cube that hops from block to block.</summary>
	public static void Jump()
	{
		GameObject block = Solid("block", Vector3.zero, new Vector3(1, 1.5f, 1));
		GameObject blocktop = Solid("blocktop", new Vector3(0, 0.7f, 0), new Vector3(1, 0.1f, 1));
		// Blocktop becomes a child of block, so the next Prefab call removes both of them from the
		// scene together.
		blocktop.transform.parent = block.transform;
		blocktop.AddComponent<DeadDestroy>();
		Host.Prefab(block);
		GameObject coin = Coin("coin", "Coins");
		coin.AddComponent<CoinRotate>();
		coin.AddComponent<DestroyCoin>();
		GameObject coinx2 = Coin("coinx2", "Coinsx2");
		coinx2.AddComponent<CoinRotate>();
		coinx2.AddComponent<DestroyCoin>();
		// Fly-coins are empty objects carrying only CoinBB.
		GameObject flycoin = Host.Prefab(Make("flycoin"));
		flycoin.AddComponent<CoinBB>();
		GameObject flycoin2 = Host.Prefab(Make("flycoin2"));
		flycoin2.AddComponent<CoinBB>();

		// The name "Canvas" is what Show uses to leave every UI object under it out of the
		// position lines.
		GameObject canvas = Make("Canvas");
		canvas.AddComponent<AudioSource>();
		ButtonsAudio buttonsAudio = canvas.AddComponent<ButtonsAudio>();
		buttonsAudio.CoinSound = new AudioClip("upcoin");
		buttonsAudio.SwingSound = new AudioClip("swing");
		GameObject menu = Make("menu", canvas);
		GameObject gamecanvas = Make("gamecanvas", canvas);
		GameObject failmenu = Make("failmenu", canvas);
		GameObject shop = Make("shop", canvas);
		// The praise backdrop sits 300 units up, relative to the canvas.
		GameObject fon = Make("FonPoxvala", canvas, 0, 300);
		// The praise animator starts disabled.
		Make("PoxvalaObj", fon).AddComponent<Animator>().enabled = false;
		GameObject blocker = Make("blocker", canvas);
		// MainMenu, FailMenu and DeadInfo share the canvas object and reach the panels only
		// through these fields.
		MainMenu mainMenu = canvas.AddComponent<MainMenu>();
		mainMenu.Gamecanvas = gamecanvas;
		mainMenu.failM = failmenu;
		mainMenu.blockimage = Make("blockimage", menu);
		canvas.AddComponent<FailMenu>().failMenuUI = failmenu;
		DeadInfo deadInfo = canvas.AddComponent<DeadInfo>();
		deadInfo.Info = Make("info", menu);
		deadInfo.Eng = Make("Eng", menu);
		deadInfo.EngBut = Make("EngBut", menu);
		deadInfo.EngBut2 = Make("EngBut2", menu);
		deadInfo.Rus = Make("Rus", menu);
		deadInfo.RusBut = Make("RusBut", menu);
		deadInfo.RusBut2 = Make("RusBut2", menu);
		deadInfo.Ico1 = Make("Ico1", menu);
		deadInfo.Ico2 = Make("Ico2", menu);
		deadInfo.DeadlyGameTXT = Make("DeadlyGameTXT", menu);
		// Label adds a Text, and the coin counter script goes onto the same object.
		Label("menucoins", menu).gameObject.AddComponent<CountCoins2>();
		Label("shopcoins", shop).gameObject.AddComponent<CountCoins>();

		GameObject camera = Make("Main Camera", null, -3, 4, -3);
		// The camera carries a Rigidbody of its own.
		camera.AddComponent<Rigidbody>();
		camera.AddComponent<AudioSource>();
		ButtonsAudio2 buttonsAudio2 = camera.AddComponent<ButtonsAudio2>();
		buttonsAudio2.Timez = new AudioClip("time");
		buttonsAudio2.PSound = new AudioClip("drop");

		// The player starts at a height of 1, inside the 0.9 to 1.1 band in which Score counts a
		// landing.
		GameObject player = Solid("player", new Vector3(0, 1, 0), Vector3.one * 0.5f, false, "Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<Animator>();
		AudioSource music = player.AddComponent<AudioSource>();
		music.clip = new AudioClip("music");
		music.loop = true;
		GameObject pldef = Make("pldef", player);
		pldef.AddComponent<MeshRenderer>();
		// The particle object stays at the root, so it is not moved with the player.
		GameObject partsys = Make("partsys");
		Neupadi neupadi = player.AddComponent<Neupadi>();
		neupadi.player = player;
		neupadi.PS = partsys.AddComponent<ParticleSystem>();
		CollectCoin collectCoin = player.AddComponent<CollectCoin>();
		collectCoin.coins = Label("coins", gamecanvas);
		collectCoin.Shop = shop;
		// The +1 and +2 popups start hidden.
		collectCoin.plus1 = Hidden("plus1coin", gamecanvas);
		collectCoin.plus2 = Hidden("plus2coin", gamecanvas);
		collectCoin.vmestocoin = flycoin;
		collectCoin.vmestocoin2 = flycoin2;
		collectCoin.MainMenu = menu;
		collectCoin.CoinOff = new AudioClip("coin");
		CameraControl cameraControl = camera.AddComponent<CameraControl>();
		cameraControl.Player = player;

		// SaveLoad wakes first, to read the saved skin before GameManager and GameCreator save theirs.
		GameObject specblock = Solid("specblock", Vector3.zero, new Vector3(1, 0.1f, 1), true);
		// Host.Wake calls Awake in the order components were added, so adding SaveLoad first is
		// what makes it wake first.
		specblock.AddComponent<SaveLoad>();
		GameCreator gameCreator = specblock.AddComponent<GameCreator>();
		gameCreator.napoxvale = Label("napoxvale", fon);
		gameCreator.plus1 = Label("plus1", fon);
		gameCreator.player = player;
		gameCreator.coin = coin;
		gameCreator.coinx2 = coinx2;
		gameCreator.specblock = specblock;
		gameCreator.shop = shop;
		gameCreator.failmenu = failmenu;
		gameCreator.pldef = pldef;
		gameCreator.up = Make("up", canvas);
		gameCreator.partsys = partsys;
		gameCreator.smTexture = Make("smTexture", shop);
		gameCreator.FonPoxvala = fon;
		// Every block GameCreator can place comes from this one template.
		gameCreator.blocks = new[] { block };
		gameCreator.speed = 5;
		Skins(gameCreator);
		// Score finds GameCreator with GetComponent, so both must stay on the specblock object.
		specblock.AddComponent<Score>().scoreText = Label("score", gamecanvas);

		// The tap receiver hangs 50 units up, out of the play area, with a body and a solid box.
		GameObject clicks = Solid("clicks", new Vector3(0, 50, 0), Vector3.one);
		clicks.AddComponent<Rigidbody>();
		cubejump jump = clicks.AddComponent<cubejump>();
		jump.player = player;
		jump.up = 1.6f;
		Detectckicksfix detect = clicks.AddComponent<Detectckicksfix>();
		detect.player = player;
		detect.proverkaclicks = blocker;

		// GameManager sits on its own root object and gets the shop, menu and fail panels plus
		// their message texts.
		GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
		gameManager.shop = shop;
		gameManager.gamecanvas = gamecanvas;
		gameManager.menucanvas = menu;
		gameManager.failmenu = failmenu;
		gameManager.NoMoney = Label("NoMoney", shop);
		gameManager.NoMoney2 = Label("NoMoney2", shop);
		gameManager.ToCont = Label("ToCont", failmenu);
		Make("PurchaseManager").AddComponent<PurchaseManager>();

		// Three wide floors are stacked below the blocks: a solid Plane at -1, the Fail trigger at
		// -2 and the Destroy trigger at -10. Anything falling through reaches Fail before Destroy.
		Solid("Fail", new Vector3(0, -2, 0), new Vector3(500, 0.1f, 500), true, "Nop").AddComponent<Fail>();
		Solid("Destroy", new Vector3(0, -10, 0), new Vector3(500, 0.1f, 500), true, "Nop").AddComponent<Destroy>();
		Solid("Plane", new Vector3(0, -1, 0), new Vector3(500, 0.1f, 500), false, "Plane").AddComponent<CollisionOff>().player = player;
		// The backdrop starts at x 11.1.
		Make("Fon", null, 11.1f).AddComponent<Goplayer>().player = player;
	}

	/// <summary>The 30-second coin round: jump from the start block onto the orbiting target.</summary>
	public static void Super()
	{
		// The helper point at x 4 is shared by the coins and the target script.
		GameObject helper = Make("helper", null, 4);
		GameObject[] coins = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The tags run "Coins", "Coinsx2", "Coinsx3" and "Coinsx4". For example, i = 2 gives
			// coin3 tagged "Coinsx3".
			coins[i] = Coin("coin" + (i + 1), i == 0 ? "Coins" : "Coinsx" + (i + 1));
			coins[i].AddComponent<rotatecoin>().helper = helper;
		}

		GameObject canvas = Make("Canvas");
		GameObject timetostart = Make("timetostart", canvas);
		GameObject score = Make("score", canvas);
		GameObject money = Make("money", canvas);
		GameObject endCoins = Make("EndCoins", canvas);
		GameObject fonplus = Make("fonplus", canvas);
		GameObject blocker = Make("blocker", canvas);
		Make("home", canvas).AddComponent<HomeSuper>();

		// An empty marker at a height of 1, which the coin collector is given as its start point.
		GameObject start = Make("start", null, 0, 1);
		GameObject groundblock = Solid("groundblock", Vector3.zero, new Vector3(1, 1.5f, 1), false, "groundblock");
		groundblock.AddComponent<MeshRenderer>();
		// Three named materials for changecolorsuper to pick among.
		groundblock.AddComponent<changecolorsuper>().textures = new[] { new Material("red"), new Material("green"), new Material("blue") };
		GameObject partsys = Make("partsys");
		partsys.AddComponent<partsys05>().speed = new Vector3(0, 90, 0);

		// Detectclicks is created here because later fields refer to it; its own components are
		// added further down, which is possible because nothing wakes until the builder returns.
		GameObject detectclicks = Solid("detectclicks", new Vector3(0, 50, 0), Vector3.one);
		GameObject player2 = Solid("player2", new Vector3(0, 1, 0), Vector3.one * 0.5f, false, "Player");
		player2.AddComponent<Rigidbody>();
		player2.AddComponent<AudioSource>();
		GameObject pldef = Make("pldef", player2);
		pldef.AddComponent<MeshRenderer>();
		player2.AddComponent<Neupadisuper>().player = player2;
		// The trigger box reaches from -2 to 10 in x and from -6 to 6 in z, around the target's
		// area.
		GameObject destroyer = Solid("Destroyer", new Vector3(4, 1, 0), new Vector3(12, 4, 12), true);
		destroyer.AddComponent<DestroySUPER>();
		Collectcoinsuper collect = player2.AddComponent<Collectcoinsuper>();
		collect.coins = Label("coins", money);
		collect.plus = Label("plus", fonplus);
		collect.PS = partsys.AddComponent<ParticleSystem>();
		collect.start = start;
		collect.Detectclicks = detectclicks;
		collect.Destroyer = destroyer;
		collect.fonplus = fonplus;
		collect.CoinOff = new AudioClip("coin");
		collect.TriggerEnt = new AudioClip("landing");

		detectclicks.AddComponent<Rigidbody>();
		detectclicks.AddComponent<AudioSource>();
		cubejumpSuper jump = detectclicks.AddComponent<cubejumpSuper>();
		jump.player = player2;
		jump.up = 1.6f;
		jump.Swing = new AudioClip("swing");
		Detectclicksfixsuper detect = detectclicks.AddComponent<Detectclicksfixsuper>();
		detect.player = player2;
		detect.proverkaclicks = blocker;

		// The target starts at (4, 0, -2.5), tagged "Target".
		GameObject target = Solid("target", new Vector3(4, 0, -2.5f), new Vector3(1, 1.5f, 1), false, "Target");
		Goscript goscript = target.AddComponent<Goscript>();
		goscript.helper = helper;
		goscript.coins = coins;
		// Two markers on the target, at local heights 0.75 and 1.5, the second offset one unit in
		// x.
		goscript.metka = new[] { Make("metka1", target, 0, 0.75f), Make("metka2", target, -1, 1.5f) };
		target.AddComponent<SpawnCOin>().player = player2;
		// A trigger floor at -1 with no script, recognised only by its "deadsuper" tag.
		Solid("deadsuper", new Vector3(0, -1, 0), new Vector3(500, 0.1f, 500), true, "deadsuper");

		Gamecreatorsuper creator = Make("GameCreator").AddComponent<Gamecreatorsuper>();
		creator.player = player2;
		creator.pldef = pldef;
		Skins(creator);

		GameObject camera = Make("Main Camera", null, -3, 4, -3);
		camera.AddComponent<AudioSource>();
		// The timer on the camera holds the countdown, end-of-round panels and sound clips for the
		// round.
		Timer timer = camera.AddComponent<Timer>();
		timer.starttime = Label("starttime", timetostart);
		timer.endtime = Label("endtime", score);
		timer._CoinsEnd = Label("CoinsEnd", endCoins);
		timer.score = score;
		timer.timetostart = timetostart;
		timer.money = money;
		timer.detectclicks = detectclicks;
		timer.image = Make("image", canvas);
		timer.pause = Make("pause", canvas);
		timer.EndCoins = endCoins;
		// The pre-start wait is set to 2.5.
		timer.perStart = 2.5f;
		timer.StartTime = new AudioClip("start");
		timer.TimeEnd = new AudioClip("clock");
		timer.OutTime = new AudioClip("timeout");
	}
}
