/*
 * Builds each scene's objects in code in place of a scene file. Install names 61 build scenes and
 * sets Load as the scene-loaded handler. Every SceneManager.LoadScene call then clears the objects
 * and builds the menu for index 0, or the shared level layout for any other index. Fields that the
 * inspector would fill are set directly, and hazards get their broken-piece templates by
 * reflection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fills a loaded scene with what its scene file would hold, set as the inspector would: build
/// index 0 is the menu, any other a level. Broken blobs, particles and win effects are blank
/// placeholders.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Each name is both a template object's name and a public field that every hazard passed to
	/// SetBrokenPieces must declare; a missing field makes GetField give null and SetValue throw.
	/// </summary>
	static readonly string[] brokenPieces = { "broken_orange", "broken_yellow", "broken_orange_particles", "broken_yellow_particles" };

	public static void Install() {
		// The menu and four chapters of 15 levels.
		SceneManager.scenesInBuild = new string[61];
		SceneManager.scenesInBuild[0] = "Menu";
		for (int i = 1; i < 61; i++) {
			// Level i sits at build index i, so LoadScene("Level7") finds index 7 through
			// Array.IndexOf.
			SceneManager.scenesInBuild[i] = "Level" + i;
		}
		SceneManager.sceneLoaded = Load;
	}

	static void Load(Scene scene) {
		if (scene.buildIndex == 0) {
			BuildMenu();
		} else {
			BuildLevel();
		}
	}

	/// <summary>
	/// The parent only links the hierarchy for activity and lookups; the position is kept as given
	/// and does not follow the parent.
	/// </summary>
	static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null) {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, 0f);
		if (parent != null) {
			gameObject.transform.parent = parent.transform;
		}
		return gameObject;
	}

	static void SetBrokenPieces(MonoBehaviour hazard) {
		foreach (string field in brokenPieces) {
			hazard.GetType().GetField(field).SetValue(hazard, GameObject.Find(field));
		}
	}

	static void BuildLevel() {
		// Templates go first, at y -50 away from the play area, so hazards made later find them by
		// name: Find returns the first loaded active match.
		foreach (string piece in brokenPieces) {
			Make(piece, 0f, -50f);
		}
		GameObject world = Make("Parent_GameWorld");
		world.AddComponent<GameWorldRotation>();
		GameObject camera = Make("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		foreach (string colour in new[] { "Orange", "Yellow" }) {
			// Orange starts at x -2 and Yellow at x 2, each tagged with its own colour name and
			// parented to the world.
			GameObject blob = Make(colour, colour == "Orange" ? -2f : 2f, 0f, world);
			blob.tag = colour;
			blob.AddComponent<CircleCollider2D>();
			blob.AddComponent<Rigidbody2D>();
			blob.AddComponent<Animator>();
			blob.AddComponent<PlayerExpressionController>();
		}

		GeneralBtnControllers hud = Make("HUD").AddComponent<GeneralBtnControllers>();
		hud.levelNumber = Make("LevelNumber").AddComponent<Text>();
		hud.showLevelNumberAtTop = true;
		Make("AD_Manager").AddComponent<AD_Manager_Banner>();

		GameWon goal = Make("Goal", 6f, -3f, world).AddComponent<GameWon>();
		goal.gameWonAnimation = Make("WinAnimation", 0f, -50f);
		goal.gameWonCanvas = Make("WinCanvas", 0f, -50f).AddComponent<Canvas>();
		goal.level_ID_text = Make("LevelText").AddComponent<Text>();

		SetBrokenPieces(Make("Spike", 4f, -4f, world).AddComponent<PlayerDeath>());
		GameObject saw = Make("Saw", 0f, -4f, world);
		saw.AddComponent<SpriteRenderer>();
		saw.AddComponent<CircleCollider2D>();
		SetBrokenPieces(saw.AddComponent<RedSawTimeOut>());

		LaserTimeOut timer = Make("LaserTimer").AddComponent<LaserTimeOut>();
		timer.lasers = new GameObject[2];
		timer.laserParticles = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			GameObject laser = Make("Laser" + (i + 1), -8f, 3f + i, world);
			laser.layer = 8;
			laser.AddComponent<LineRenderer>();
			LaserScript beam = laser.AddComponent<LaserScript>();
			// Laser1 runs along y 3 and Laser2 along y 4, from x -8 to 8; the particle starts at
			// the end point with no parent, so hiding the laser does not hide it.
			beam.laserStartPoint = Make(laser.name + "Start", -8f, 3f + i, laser).transform;
			beam.laserEndPoint = Make(laser.name + "End", 8f, 3f + i, laser).transform;
			beam.particle = Make(laser.name + "Particle", 8f, 3f + i);
			SetBrokenPieces(beam);
			timer.lasers[i] = laser;
			// The two arrays are paired by index: laser i goes with particle i.
			timer.laserParticles[i] = beam.particle;
		}

		KeyAndDoor key = Make("Key", 3f, 2f, world).AddComponent<KeyAndDoor>();
		key.door = Make("Door", 5f, 2f, world);
		key.door.AddComponent<Animator>();
		key.keyParticleSystem = Make("KeyParticles", 0f, -50f);

		StickyJellyMarkOnWall mark = Make("WallMark", -4f, 1f, world).AddComponent<StickyJellyMarkOnWall>();
		mark.gameObject.AddComponent<SpriteRenderer>();
		mark.orange = new Sprite { name = "OrangeMark" };
		mark.yellow = new Sprite { name = "YellowMark" };

		Typer bubble = Make("SpeechBubble", -2f, 1f).AddComponent<Typer>();
		bubble.textComp = bubble.gameObject.AddComponent<Text>();
		bubble.jellySpeechBubbleText = "Tilt the world,bring me home";
	}

	static void BuildMenu() {
		ChapterAndLevelController chapters = Make("ChapterController").AddComponent<ChapterAndLevelController>();
		chapters.chapterText = Make("ChapterText").AddComponent<Text>();
		chapters.chapterText.text = "Chapter 1";
		chapters.chapterPanels = new GameObject[3];
		for (int chapter = 0; chapter < 3; chapter++) {
			GameObject panel = Make("Chapter" + (chapter + 1) + "Panel");
			panel.SetActive(chapter == 0);
			chapters.chapterPanels[chapter] = panel;
			// Each panel holds buttons for its chapter's first three levels: 1 to 3, 16 to 18 and
			// 31 to 33.
			for (int level = chapter * 15 + 1; level <= chapter * 15 + 3; level++) {
				GameObject button = Make("LevelButton" + level, 0f, 0f, panel);
				button.AddComponent<Image>();
				button.AddComponent<LevelManager>().thisLevelID = level;
			}
		}
	}
}
