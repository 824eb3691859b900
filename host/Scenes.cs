// Host: the scenes the scripts expect, built by hand as the Unity editor's scene files would set
// them up, with blank placeholder resources (named sprites, silent clips, textures and wall prefabs).
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as plain objects and wires their script fields and button listeners by hand.
/// Build picks the scene by name.
/// </summary>
static class Scenes
{
	static readonly string[] Clips = { "button", "main theme", "ingame", "titulo", "gameover", "cactusality", "finish_him", "girobrazo", "Bash1-Spud-749", "choqueSuelo", "Whoosh-Starfox2-1545", "readygo" };

	public static void RegisterResources()
	{
		// Each clip is registered at sonidos_y_musica/ plus its name, so loading
		// sonidos_y_musica/button gives a clip named button.
		foreach (string clip in Clips)
			Resources.Register("sonidos_y_musica/" + clip, new AudioClip { name = clip });
		// Registers one advert texture and one wall prefab for each index from 1 to
		// SceneLogic.NUM_ADVERTS, under avisos/avisoN and walls/muroN.
		for (int i = 1; i <= SceneLogic.NUM_ADVERTS; i++)
		{
			Resources.Register("avisos/aviso" + i, new Texture2D(1, 1) { name = "aviso" + i });
			// Turned so that local up is world -x; thin along x, tall and deep.
			GameObject prefab = Body("muro" + i, null, -300, 0, 0, new Vector3(20, 1, 10));
			prefab.transform.rotation = Quaternion.Euler(0, 0, 90);
			prefab.AddComponent<wall>();
			// Register takes the prefab out of the live objects, so the prefab itself is not found
			// by name, not listed by look and not tested for triggers.
			Resources.Register("walls/muro" + i, prefab);
		}
	}

	/// <summary>
	/// An unknown name prints a message, builds nothing and returns before the scene line is
	/// printed.
	/// </summary>
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "principal_menu":
				Menu();
				break;
			case "game":
				Game();
				break;
			case "options":
				Options();
				break;
			case "dead_menu":
				new GameObject("DeadMenu").AddComponent<MenuDeadController>();
				break;
			case "gpgs_test":
				new GameObject("PlayGamesTest").AddComponent<GoogleGPGSTest>();
				break;
			default:
				System.Console.WriteLine("no scene named " + scene);
				return;
		}
		System.Console.WriteLine("scene " + scene);
	}

	/// <summary>
	/// The 1-by-1 texture carries the name and the sprite takes it over, so look prints the sprite
	/// under that name.
	/// </summary>
	static Sprite Picture(string name) => Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

	/// <summary>
	/// Coordinates are world positions, not offsets from the parent: position is set before
	/// parenting, and the parent's transform does not move its children.
	/// </summary>
	static GameObject Place(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// A canvas built with on set to false hides everything under it from both look and tap.
	/// </summary>
	static GameObject Canvas(string name, bool on)
	{
		GameObject g = Place(name, null, 640, 360);
		g.AddComponent<Canvas>().enabled = on;
		return g;
	}

	static Image Img(string name, GameObject parent, float x, float y, string sprite, bool shown = true)
	{
		Image image = Place(name, parent, x, y).AddComponent<Image>();
		image.sprite = sprite == null ? null : Picture(sprite);
		image.enabled = shown;
		return image;
	}

	static Text Txt(string name, GameObject parent, float x, float y, string text, bool shown = true)
	{
		Text t = Place(name, parent, x, y).AddComponent<Text>();
		t.text = text;
		t.enabled = shown;
		return t;
	}

	/// <summary>
	/// A button is an Image with a Button on the same object, so tap needs both enabled. Setting
	/// shown to false turns off only the image.
	/// </summary>
	static Button Btn(string name, GameObject parent, float x, float y, string sprite, UnityAction click, bool shown = true)
	{
		Button button = Img(name, parent, x, y, sprite, shown).gameObject.AddComponent<Button>();
		button.onClick.AddListener(click);
		return button;
	}

	/// <summary>A menu button that flashes its second sprite when pressed.</summary>
	static GameObject Flashing(string name, GameObject parent, float x, float y, UnityAction click)
	{
		// The sprite name is the object name in lower case, so Play shows play and keeps
		// play_pressed as its second sprite.
		GameObject g = Btn(name, parent, x, y, name.ToLower(), click).gameObject;
		g.AddComponent<ChangeImage>().img2 = Picture(name.ToLower() + "_pressed");
		return g;
	}

	/// <summary>
	/// Adds a BoxCollider of the given full size and a Renderer. Setting shown to false disables
	/// only the Renderer, so a hidden limb keeps an enabled collider that raycasts still hit.
	/// </summary>
	static GameObject Body(string name, GameObject parent, float x, float y, float z, Vector3 size, string tag = "Untagged", bool shown = true)
	{
		GameObject g = Place(name, parent, x, y, z);
		g.tag = tag;
		g.AddComponent<BoxCollider>().size = size;
		g.AddComponent<Renderer>().enabled = shown;
		return g;
	}

	static void Menu()
	{
		MenuController menu = new GameObject("Menu").AddComponent<MenuController>();
		GameObject canvas = Canvas("Canvas", true);
		menu.canvas = canvas;
		Img("Logo", canvas, 640, 600, "logo").gameObject.AddComponent<logoMovement>();
		// Play, Options, Medals and Ranking each also get their own script, buton1 to buton4; the
		// other four buttons only flash.
		Flashing("Play", canvas, 640, 400, menu.goToGame).AddComponent<buton1>();
		Flashing("Options", canvas, 640, 300, menu.goToOptions).AddComponent<buton2>();
		Flashing("Medals", canvas, 640, 200, menu.goToMedals).AddComponent<buton3>();
		Flashing("Ranking", canvas, 640, 100, menu.goToRanking).AddComponent<buton4>();
		Flashing("Tutorial", canvas, 80, 80, menu.goToTutorial);
		Flashing("Facebook", canvas, 1040, 80, menu.goToFacebook);
		Flashing("Twitter", canvas, 1140, 80, menu.goToTwitter);
		Flashing("MoreGames", canvas, 1220, 640, menu.goToMoreGames);

		// The panel and every button under it start with their images off, so tap reports them as
		// not pressable until those images are enabled.
		GameObject options = Img("OptionsPanel", canvas, 640, 360, "panel", false).gameObject;
		menu.options = options;
		menu.soundImage = Btn("Sound", options, 440, 360, "sound_on", menu.changeSound, false).GetComponent<Image>();
		menu.qualityImage = Btn("Quality", options, 640, 360, "quality_on", menu.changeQuality, false).GetComponent<Image>();
		menu.musicImage = Btn("Music", options, 840, 360, "music_on", menu.changeMusic, false).GetComponent<Image>();
		menu.soundImg2 = Picture("sound_off");
		menu.qualityImg2 = Picture("quality_off");
		menu.musicImg2 = Picture("music_off");
		Btn("OptionsBack", options, 640, 200, "back", menu.exitOptions, false);
		Txt("OptionsTitle", options, 640, 520, "Options", false);

		GameObject tutorial = Img("TutorialPanel", canvas, 640, 360, "panel", false).gameObject;
		menu.tutorial = tutorial;
		menu.imgTut = Img("TutorialImage", tutorial, 640, 420, "tutorial1", false);
		menu.imgTut1 = Picture("tutorial1");
		menu.imgTut2 = Picture("tutorial2");
		menu.imgTut3 = Picture("tutorial3");
		menu.avancTut = Btn("TutorialNext", tutorial, 900, 160, "next", menu.avanceTutorial, false);
		menu.retTut = Btn("TutorialBack", tutorial, 380, 160, "previous", menu.returnTutorial, false);
		menu.playTut = Btn("TutorialPlay", tutorial, 640, 160, "play", menu.goToGame, false);
		Btn("TutorialExit", tutorial, 1100, 620, "close", menu.exitTutorial, false);
		Txt("generalText", tutorial, 640, 240, "", false);
		Txt("TutorialTitle", tutorial, 640, 640, "How to play", false);

		GameObject ranking = Img("RankingPanel", canvas, 640, 360, "panel", false).gameObject;
		menu.ranking = ranking;
		Btn("RankingBack", ranking, 640, 160, "back", menu.exitRanking, false);
	}

	static void Game()
	{
		// The camera sits 20 units behind the origin and is tagged MainCamera, so Camera.main
		// finds it. At 40 pixels per unit, a point one unit to its right lands 40 pixels right of
		// the screen centre.
		GameObject principal = Place("principal", null, 0, 0, -20);
		principal.tag = "MainCamera";
		principal.AddComponent<Camera>();
		SceneLogic logic = principal.AddComponent<SceneLogic>();
		optionsInGame options = principal.AddComponent<optionsInGame>();

		GameObject cactus = Body("Cactus", null, 0, 0, 0, new Vector3(1, 2, 1), "cactus");
		logic.cactus = cactus;
		GameObject[] limbs = new GameObject[10];
		string[] names = { "rightHandUp", "rightHandRect", "rightHandDown", "leftHandUp", "leftHandRect", "leftHandDown", "rightFootDown", "rightFootRect", "leftFootDown", "leftFootRect" };
		for (int i = 0; i < limbs.Length; i++)
		{
			// Indices 0 to 5 are hands and 6 to 9 are feet; the right limbs are 0 to 2, 6 and 7.
			// So index 4 gets the tag leftHand and index 7 gets rightFoot.
			bool hand = i < 6, right = i < 3 || i == 6 || i == 7;
			string tag = (right ? "right" : "left") + (hand ? "Hand" : "Foot");
			// Only rightHandUp, leftHandUp, rightFootDown and leftFootDown start with their
			// renderer on.
			bool shown = names[i].EndsWith(hand ? "Up" : "Down");
			// Right limbs sit at negative x: hands at x ±1.3 and y 0.5, feet at x ±0.5 and y -1.5,
			// all at z -1.
			limbs[i] = hand
				? Body(names[i], cactus, right ? -1.3f : 1.3f, 0.5f, -1, new Vector3(0.8f, 0.8f, 0.5f), tag, shown)
				: Body(names[i], cactus, right ? -0.5f : 0.5f, -1.5f, -1, new Vector3(0.6f, 0.6f, 0.5f), tag, shown);
			if (hand)
			{
				// Each hand gets a child at its own x, y 0.5 and z -1 that carries a
				// ParticleSystem and particlesCactus.
				GameObject juice = Place(names[i] + "Juice", limbs[i], limbs[i].transform.position.x, 0.5f, -1);
				juice.AddComponent<ParticleSystem>();
				juice.AddComponent<particlesCactus>();
			}
			else if (shown)
			{
				// Only the two feet that start shown get a ParticleSystem, placed on the limb
				// itself.
				limbs[i].AddComponent<ParticleSystem>();
			}
		}
		logic.rightHandUp = limbs[0];
		logic.rightHandRect = limbs[1];
		logic.rightHandDown = limbs[2];
		logic.leftHandUp = limbs[3];
		logic.leftHandRect = limbs[4];
		logic.leftHandDown = limbs[5];
		logic.rightFootDown = limbs[6];
		logic.rightFootRect = limbs[7];
		logic.leftFootDown = limbs[8];
		logic.leftFootRect = limbs[9];

		// Cilindro has the same box size as Cactus but no Renderer and no tag. Its Rigidbody is
		// kinematic, so the physics step does not move it under gravity, yet it still counts as a
		// detecting body for triggers.
		GameObject cylinder = Place("Cilindro", null, 0, 0, 0);
		cylinder.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		cylinder.AddComponent<Rigidbody>().isKinematic = true;
		logic.cilindre = cylinder;
		logic.wall = Place("WallSpawn", null, 40, 0, 0);
		// Ground is a trigger box 2 high centred at y -4, so its top is at -3. Cilindro, with a
		// half-height of 1, overlaps it once its centre drops below -2. Cactus and the limbs carry
		// no Rigidbody, so among the objects built here only Cilindro can raise OnTriggerEnter
		// with Ground.
		GameObject ground = Place("Ground", null, 0, -4, 0);
		BoxCollider groundBox = ground.AddComponent<BoxCollider>();
		groundBox.size = new Vector3(200, 2, 20);
		groundBox.isTrigger = true;
		ground.AddComponent<ground>().principal = principal;
		// Scenery's collider is disabled, so Scenery is left out of trigger checks and raycasts.
		GameObject scenery = Body("Scenery", null, 8, -6, 5, new Vector3(16, 1, 1));
		scenery.GetComponent<BoxCollider>().enabled = false;
		movementElements scroll = scenery.AddComponent<movementElements>();
		scroll.principal = principal;
		scroll.mySpeed = 5;
		scroll.pos = -8;
		scroll.desplacement = 16;

		// The game canvas is the only canvas shown at the start; the pause and dead canvases are
		// built hidden.
		GameObject game = Canvas("CanvasGame", true);
		logic.canvasGame = game;
		logic.scoreText = Txt("Score", game, 120, 680, "Score: 0");
		logic.advertsRecipient = Img("Advert", game, 1160, 600, null);
		logic.arrow = Img("Arrow", game, 1160, 480, "arrow");
		logic.arrow.gameObject.AddComponent<blink>();
		logic.pushButon = Img("Push", game, 640, 200, "push1", false);
		pushButton push = logic.pushButon.gameObject.AddComponent<pushButton>();
		push.img1 = Picture("push1");
		push.img2 = Picture("push2");
		push.img3 = Picture("push3");
		push.img4 = Picture("push4");
		push.img5 = Picture("push5");
		push.img6 = Picture("push6");
		logic.cactualityZone = Img("Cactuality", game, 640, 560, null, false);
		logic.cactualiti1 = Picture("cactuality1");
		logic.cactualiti2 = Picture("cactuality2");
		logic.cactualiti3 = Picture("cactuality3");
		Img("ReadyGo", game, 640, 360, "ready").gameObject.AddComponent<readyGo>().go = Picture("go");
		options.hand = Img("Hand", game, 700, 300, "hand");
		options.arrow = Img("TutoArrow", game, 700, 400, "tuto_arrow");
		Btn("Pause", game, 1220, 680, "pause", logic.pause);

		GameObject paused = Canvas("CanvasOptions", false);
		logic.canvasOptions = paused;
		logic.scoreText2 = Txt("Score2", paused, 640, 600, "Score: 0");
		options.soundImage = Btn("Sound", paused, 440, 400, "sound_on", options.changeSound).GetComponent<Image>();
		options.qualityImage = Btn("Quality", paused, 640, 400, "quality_on", options.changeQuality).GetComponent<Image>();
		options.musicImage = Btn("Music", paused, 840, 400, "music_on", options.changeMusic).GetComponent<Image>();
		Btn("Resume", paused, 540, 240, "resume", logic.reload);
		Btn("Exit", paused, 740, 240, "exit", options.exit);
		// The exit question, Yes and No share the tag subMenu. With no object named subMenu, tap
		// subMenu takes the first object with that tag: the ExitQuestion text, which has no
		// Button, gets a raw touch at 640, 160.
		Txt("ExitQuestion", paused, 640, 160, "Exit to the menu?", false).gameObject.tag = "subMenu";
		Button yes = Btn("Yes", paused, 540, 80, "yes", options.goToMenu, false);
		Button no = Btn("No", paused, 740, 80, "no", options.notExit, false);
		yes.tag = no.tag = "subMenu";
		// Yes and No start with both their Button and Image off, so tap refuses them even after
		// CanvasOptions is shown.
		yes.enabled = no.enabled = false;

		GameObject dead = Canvas("CanvasDead", false);
		logic.canvasDead = dead;
		// One hidden canvas object serves as both SceneLogic's canvasDead and optionsInGame's
		// canvas.
		options.canvas = dead;
		logic.scoreTextDef = Txt("FinalScore", dead, 640, 560, "");
		Btn("Retry", dead, 440, 400, "retry", options.goToGame);
		Btn("Menu", dead, 640, 400, "menu", options.goToMenu);
		Btn("Options", dead, 840, 400, "options", options.goToOptions);
		Btn("ShareFacebook", dead, 440, 240, "facebook", options.goToFacebook);
		Btn("ShareTwitter", dead, 640, 240, "twitter", options.goToTwitter);
		Btn("Leaderboard", dead, 840, 240, "leaderboard", options.submitScore);
		Btn("MoreGames", dead, 640, 100, "moregames", options.goToMoreGames);
		GameObject deadOptions = Img("DeadOptions", dead, 640, 360, "panel", false).gameObject;
		options.options = deadOptions;
		// The dead screen's options repeat the pause canvas's three toggles under names ending in
		// 2. They use the same handlers but keep separate images in soundImage2 and the others.
		options.soundImage2 = Btn("Sound2", deadOptions, 440, 360, "sound_on", options.changeSound, false).GetComponent<Image>();
		options.qualityImage2 = Btn("Quality2", deadOptions, 640, 360, "quality_on", options.changeQuality, false).GetComponent<Image>();
		options.musicImage2 = Btn("Music2", deadOptions, 840, 360, "music_on", options.changeMusic, false).GetComponent<Image>();
		Btn("OptionsBack", deadOptions, 640, 200, "back", options.exitOptions, false);
		GameObject deadRanking = Img("DeadRanking", dead, 640, 360, "panel", false).gameObject;
		options.ranking = deadRanking;
		Btn("RankingBack", deadRanking, 640, 200, "back", options.exitRanking, false);
		options.soundImg2 = Picture("sound_off");
		options.qualityImg2 = Picture("quality_off");
		options.musicImg2 = Picture("music_off");
	}

	static void Options()
	{
		// The standalone options scene puts the toggles on a shown canvas, so they can be pressed
		// at once; Back is wired to returnMenu.
		MenuOptions menu = new GameObject("Options").AddComponent<MenuOptions>();
		GameObject canvas = Canvas("Canvas", true);
		menu.soundImage = Btn("Sound", canvas, 440, 360, "sound_on", menu.changeSound).GetComponent<Image>();
		menu.qualityImage = Btn("Quality", canvas, 640, 360, "quality_on", menu.changeQuality).GetComponent<Image>();
		menu.musicImage = Btn("Music", canvas, 840, 360, "music_on", menu.changeMusic).GetComponent<Image>();
		menu.soundImg2 = Picture("sound_off");
		menu.qualityImg2 = Picture("quality_off");
		menu.musicImg2 = Picture("music_off");
		Btn("Back", canvas, 640, 160, "back", menu.returnMenu);
	}
}
