// The host's part: the game's scenes as the engine would load them, objects made, components
// added and fields set as the inspector would set them. Scene 0 is the menu, scene 1 a level.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Filled as the builders below run, so each field refers to the object of the scene built
	/// last; the example reaches play, plant, queen, bees, block, bear and finalPanel through them
	/// after a load.
	/// </summary>
	public static GameObject play, plant, queen, block, bear, finalPanel, failPanel;
	public static GameObject[] bees;
	public static CurSots sots;
	public static MenuVibor pages;

	public static void Register() {
		// Index 0 is the scene Host.Start(0) loads at launch; index 1 is the one the play button's
		// levelN names.
		Host.Register(0, "Menu", Menu);
		Host.Register(1, "Level1", Level);
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Names count from 1, so Many("Page", 2, false) makes Page1 and Page2, both inactive.
	/// </summary>
	static GameObject[] Many(string name, int count, bool active) {
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) {
			all[i] = Make(name + (i + 1));
			all[i].SetActive(active);
		}
		return all;
	}

	/// <summary>
	/// Returns the added components in the objects' order, so element i of the result sits on
	/// objects[i].
	/// </summary>
	static T[] With<T>(GameObject[] objects) where T : Component {
		T[] all = new T[objects.Length];
		for (int i = 0; i < objects.Length; i++) { all[i] = objects[i].AddComponent<T>(); }
		return all;
	}

	static AudioClip[] Clips(string name) { return new AudioClip[] { new AudioClip(name) }; }

	/// <summary>The objects every scene holds: the world's thresholds, the prices and the sounds.</summary>
	static void Common() {
		All_world world = Make("All_world").AddComponent<All_world>();
		// Seventy-five entries, one per level index: index i needs 1000 + 100*i for two stars and
		// 2000 + 100*i for three, so level 1 (i = 0) needs 1000 and 2000, and index 74 needs 8400
		// and 9400.
		world.score2_star_ep1 = new int[75];
		world.score3_star_ep1 = new int[75];
		for (int i = 0; i < 75; i++) {
			world.score2_star_ep1[i] = 1000 + 100 * i;
			world.score3_star_ep1[i] = 2000 + 100 * i;
		}
		Make("Game").AddComponent<Game>();
		Lib lib = Make("Lib").AddComponent<Lib>();
		lib.woodShoot = Clips("wood");
		lib.stoneShoot = Clips("stone");
		lib.iceShoot = Clips("ice");
		lib.snowShoot = Clips("snow");
		lib.sandShoot = Clips("sand");
		lib.groundShoot = Clips("ground");
		lib.metallShoot = Clips("metal");
		lib.bearDeath = Clips("bear death");
		lib.buttonClick = Clips("click");
	}

	static GameObject Camera(float x) {
		// At z = -10 and tagged MainCamera, so Camera.main finds its enabled Camera while the
		// object is active.
		GameObject cam = Make("Main Camera", x, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	public static void Menu() {
		Make("Checker").AddComponent<Checker>();
		Camera(0).AddComponent<ProgressSaver>();
		Common();
		pages = Make("Pages").AddComponent<MenuVibor>();
		pages.old = Make("Main page");
		pages._new = Many("Page", 2, false);
		sots = Make("Honeycombs").AddComponent<CurSots>();
		sots._main = true;
		sots.sota1 = Many("sota1_", 15, false);
		sots.sota2 = Many("sota2_", 15, false);
		sots.sota3 = Many("sota3_", 15, false);
		sots.cursotsinep = Many("combs_in_episode", 5, true);
		sots.curAllscoreinEp = Many("score_in_episode", 5, true);
		With<TextMesh>(sots.cursotsinep);
		With<TextMesh>(sots.curAllscoreinEp);
		sots.episodeSprite = With<SpriteRenderer>(Many("episode", 4, true));
		play = Make("Play");
		play.AddComponent<Animation>();
		AC_DC button = play.AddComponent<AC_DC>();
		button._isButton = true;
		// Both clips last 0.3 s, the time the example runs before it sends the press clip's Anim2
		// event.
		button._on = new AnimationClip("play_on", 0.3f);
		button._end = new AnimationClip("play_end", 0.3f);
		button._state = AC_DC.LevelState.other;
		button.levelN = 1;
	}

	static GameObject Body(string name, float x, float y) {
		GameObject go = Make(name, x, y);
		// The rigidbody and 2D collider let Host.Collide fill a Collision2D for this body.
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>();
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Target(string name, float x, bool isBear) {
		GameObject go = Body(name, x, 0);
		go.AddComponent<Destroyd>()._isBear = isBear;
		return go;
	}

	public static void Level() {
		GameObject cam = Camera(0);
		Cam_v2 camV2 = cam.AddComponent<Cam_v2>();
		Complite complite = cam.AddComponent<Complite>();
		cam.AddComponent<ProgressSaver>();
		cam.AddComponent<TableOfRecordController>();
		Common();
		GameObject level = Make("Level");
		level.AddComponent<LevelRestart>();
		LevelSettings settings = level.AddComponent<LevelSettings>();
		settings.minCamX = 0;
		settings.maxCamX = 20;
		settings.curBearinLevel = 1;

		GameObject cloud = Make("Cloud");
		cloud.SetActive(false);
		bees = new GameObject[2];
		for (int i = 0; i < bees.Length; i++) {
			// Bee1 starts at (-8, 2), the launcher's position, and Bee2 at (-10, 2); both share
			// the one inactive cloud as _bumCloud.
			bees[i] = Body("Bee" + (i + 1), -8 - 2 * i, 2);
			bees[i].tag = "Player";
			BeeDestroy bee = bees[i].AddComponent<BeeDestroy>();
			bee.damage = 2;
			bee._bumCloud = cloud.transform;
			GameObject[] sprites = Many(bees[i].name + " sprite", 4, false);
			foreach (GameObject sprite in sprites) {
				// Positioned before parenting: the parent setter keeps the world position, so each
				// sprite ends with a zero offset and follows its bee; only sprites[0] is then
				// shown.
				sprite.transform.position = bees[i].transform.position;
				sprite.transform.parent = bees[i].transform;
			}
			sprites[0].SetActive(true);
			bee.sprL1 = sprites[0];
			bee.sprL2 = sprites[1];
			bee.sprL3 = sprites[2];
			bee.sprL4 = sprites[3];
		}
		Bullet_v2 launcher = Make("Launcher", -8, 2).AddComponent<Bullet_v2>();
		launcher._bullet = bees;
		camV2.b = launcher;

		queen = Body("Queen", -10, 4);
		CollDetect coll = queen.AddComponent<CollDetect>();
		coll.b = launcher;
		coll._startPos = Make("QueenStart", -10, 4).transform;
		coll.palka = Make("Palka", -10, 3).transform;
		plant = Make("Plant", -10, 3);
		plant.tag = "QueenPlant";
		// The plant, at the Palka point (-10, 3) below the queen at (-10, 4), holds the level's
		// only 3D Collider, the kind Physics.Raycast looks for.
		plant.AddComponent<Collider>();
		plant.AddComponent<BeeQueen>().Queen = queen;

		// Block at x = 8 and bear at x = 12, both on y = 0; only the bear's Destroyd has _isBear
		// set, and the level counts one bear.
		block = Target("Block", 8, false);
		bear = Target("Bear", 12, true);

		// Both panels start inactive; the example waits until finalPanel becomes active.
		finalPanel = Make("Final panel");
		finalPanel.SetActive(false);
		failPanel = Make("Fail panel");
		failPanel.SetActive(false);
		complite.finalInterface = new GameObject[] { finalPanel };
		complite.startInterface = new GameObject[] { Make("Start panel") };
		complite.failInterface = failPanel;
	}
}
