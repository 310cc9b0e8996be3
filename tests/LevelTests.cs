/*
 * Checks the level's rules by driving the stubbed engine. Each test sets held keys or touches and
 * sends contact and game messages straight to objects. It then runs a counted number of frames and
 * asserts on objects, saved preferences and ad counters. At 0.02 s per frame, each frame count
 * stands for a span of game time.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest {

	public LevelTests() : base(1) {
	}

	static int Deaths { get { return PlayerPrefs.GetInt("PLAYER_DEATH_COUNT"); } }

	// Degrees that the world turns in ten frames of the input held now, which is then let go.
	static float TiltOfTenFrames() {
		Transform world = GameObject.Find("Parent_GameWorld").transform;
		float before = world.rotation.eulerAngles.z;
		Engine.RunFrames(10);
		// Both lists are cleared so input does not leak into the next measurement.
		Input.heldKeys.Clear();
		Input.touches.Clear();
		return world.rotation.eulerAngles.z - before;
	}

	[Fact]
	public void ArrowsAndTouchHalvesTiltTheWorldUntilDeathOrWin() {
		Input.heldKeys.Add(KeyCode.LeftArrow);
		// Ten frames are 0.2 s, so 10 degrees means 50 degrees a second; three decimal places
		// absorb float rounding in the summed turns.
		Assert.Equal(10f, TiltOfTenFrames(), 3);
		Input.heldKeys.Add(KeyCode.RightArrow);
		Assert.Equal(-10f, TiltOfTenFrames(), 3);
		// 640 is exactly half of 1280 and still counts as left; 641 is the first right-hand point.
		Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2, 0f) });
		Assert.Equal(10f, TiltOfTenFrames(), 3);
		Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2 + 1, 0f) });
		Assert.Equal(-10f, TiltOfTenFrames(), 3);
		foreach (string message in new[] { "OnGameWon", "On_Player_Dead" }) {
			Load(1);
			GameObject.Find("Parent_GameWorld").SendMessage(message);
			Input.heldKeys.Add(KeyCode.LeftArrow);
			// Exact zero: after either message, input must not turn the world at all.
			Assert.Equal(0f, TiltOfTenFrames());
		}
	}

	[Fact]
	public void ADeathReloadsTheLevelOneAndAHalfSecondsLater() {
		GameObject world = GameObject.Find("Parent_GameWorld");
		world.SendMessage("On_Player_Dead");
		// 70 frames are 1.4 s and 80 are 1.6 s, so the reload falls between them.
		Engine.RunFrames(70);
		Assert.Same(world, GameObject.Find("Parent_GameWorld"));
		Engine.RunFrames(10);
		Assert.NotSame(world, GameObject.Find("Parent_GameWorld"));
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, Deaths);
	}

	[Fact]
	public void TheInterstitialShowsFromTheFifthDeathAndByTheNinth() {
		GameObject world = GameObject.Find("Parent_GameWorld");
		// The threshold is drawn anew on each death, so many rounds are played.
		for (int round = 1; round <= 50; round++) {
			for (int death = 1; death <= 4; death++) {
				// No frames run between deaths, so no reload replaces the world and every message
				// reaches the same object.
				world.SendMessage("On_Player_Dead");
			}
			Assert.Equal(round - 1, InterstitialAd.shows);
			Assert.Equal(4, Deaths);
			// Stops at the first show, so the ad must come on one of deaths 5 to 9 and then reset
			// the count to 0.
			for (int death = 5; death <= 9 && InterstitialAd.shows < round; death++) {
				world.SendMessage("On_Player_Dead");
			}
			Assert.Equal(round, InterstitialAd.shows);
			Assert.Equal(0, Deaths);
		}
	}

	[Theory]
	[InlineData("Orange", "OnCollisionEnter2D")]
	[InlineData("Yellow", "OnTriggerEnter2D")]
	public void TheSpikeBreaksABlobShakesTheCameraAndReportsTheDeath(string colour, string contact) {
		if (contact == "OnTriggerEnter2D") {
			Trigger("Spike", colour);
		} else {
			Collide("Spike", colour);
		}
		Assert.Null(GameObject.Find(colour));
		Assert.NotNull(GameObject.Find("broken_" + colour.ToLower() + "(Clone)"));
		Assert.NotNull(GameObject.Find("broken_" + colour.ToLower() + "_particles(Clone)"));
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		// One frame is enough for the camera to have moved from where it stood at the death.
		Engine.RunFrames(1);
		Assert.NotEqual(camera, GameObject.Find("Main Camera").transform.position);
		Assert.Equal(1, Deaths);
	}

	[Fact]
	public void TheSpikeLeavesOtherTagsAlone() {
		Collide("Spike", "Saw");
		Trigger("Spike", "Saw");
		Assert.NotNull(GameObject.Find("Saw"));
		Assert.Equal(0, Deaths);
	}

	[Fact]
	public void TheSawSleepsHalfTransparentAfterItsIntervalAndOnlyKillsAwake() {
		SpriteRenderer saw = Get<SpriteRenderer>("Saw");
		// 154 frames are 3.08 s; 50 more, 1 s, wake the saw.
		Engine.RunFrames(154);
		Assert.Equal(0.5f, saw.color.a);
		Assert.False(Get<CircleCollider2D>("Saw").enabled);
		Collide("Saw", "Orange");
		Assert.NotNull(GameObject.Find("Orange"));
		Engine.RunFrames(50);
		Assert.Equal(1f, saw.color.a);
		Assert.True(Get<CircleCollider2D>("Saw").enabled);
		Collide("Saw", "Orange");
		Assert.Null(GameObject.Find("Orange"));
		Assert.NotNull(GameObject.Find("broken_orange(Clone)"));
		Assert.Equal(1, Deaths);
	}

	[Fact]
	public void TheLaserEndsAtTheFirstColliderOffLayerEightAndBreaksABlob() {
		GameObject shield = new GameObject("Shield");
		shield.layer = 8;
		shield.transform.position = new Vector3(-4f, 3f, 0f);
		shield.AddComponent<CircleCollider2D>();
		new GameObject("Wall").AddComponent<CircleCollider2D>().transform.position = new Vector3(2f, 3f, 0f);
		Engine.RunFrames(1);
		// The ray from x -8 along y 3 must pass the Shield on layer 8 at x -4 and stop at the
		// Wall's near edge: 2 minus radius 0.5 gives 1.5.
		Assert.Equal(1.5f, Get<LineRenderer>("Laser1").GetPosition(1).x, 3);
		Assert.Equal(1.5f, GameObject.Find("Laser1Particle").transform.position.x, 3);
		GameObject.Find("Yellow").transform.position = new Vector3(0f, 3f, 0f);
		Engine.RunFrames(1);
		Assert.Null(GameObject.Find("Yellow"));
		Assert.NotNull(GameObject.Find("broken_yellow(Clone)"));
		Assert.Equal(1, Deaths);
	}

	[Fact]
	public void EveryTimeOutTheLasersComeOnButExactlyOne() {
		LaserTimeOut timer = Get<LaserTimeOut>("LaserTimer");
		Assert.All(timer.lasers, laser => Assert.True(laser.activeSelf));
		for (int round = 0; round < 3; round++) {
			// Every 20 frames (0.4 s) exactly one laser is off, and each particle's state matches
			// its laser's at the same index.
			Engine.RunFrames(20);
			Assert.Single(timer.lasers, laser => !laser.activeSelf);
			Assert.Equal(timer.lasers.Select(laser => laser.activeSelf), timer.laserParticles.Select(particle => particle.activeSelf));
		}
	}

	[Fact]
	public void OrangeAtTheGoalStopsTheTiltEasesTheCameraAndShowsTheWinOnce() {
		// Yellow at the goal must not bring the win even after 101 frames.
		Collide("Goal", "Yellow");
		Engine.RunFrames(101);
		Assert.Null(GameObject.Find("WinCanvas(Clone)"));
		Collide("Goal", "Orange");
		Assert.Equal("1", Get<Text>("LevelText").text);
		Input.heldKeys.Add(KeyCode.LeftArrow);
		Assert.Equal(0f, TiltOfTenFrames());
		// The camera moves toward the goal at x 6 and zooms in below its starting size of 5.
		Assert.True(GameObject.Find("Main Camera").transform.position.x > 0f);
		Assert.True(Get<Camera>("Main Camera").orthographicSize < 5f);
		// Counting the ten tilt frames, 95 frames (1.9 s) after Orange reached the goal nothing
		// shows yet; ten more (2.1 s) bring the win.
		Engine.RunFrames(85);
		Assert.Null(GameObject.Find("WinCanvas(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_CLEARED_CH01"));
		Engine.RunFrames(10);
		Assert.NotNull(GameObject.Find("WinAnimation(Clone)"));
		// Renaming the shown canvas lets the last check catch any second copy.
		GameObject.Find("WinCanvas(Clone)").name = "Shown";
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_CLEARED_CH01"));
		Engine.RunFrames(10);
		Assert.Null(GameObject.Find("WinCanvas(Clone)"));
	}

	[Theory]
	[InlineData(5, "LEVEL_CLEARED_CH01", 5)]
	[InlineData(20, "LEVEL_CLEARED_CH02", 5)]
	[InlineData(40, "LEVEL_CLEARED_CH03", 10)]
	[InlineData(46, "LEVEL_CLEARED_CH03", 0)]
	[InlineData(20, "LEVEL_CLEARED_CH02", 10, 10)]
	public void AWinSavesTheLevelWithinItsChapter(int level, string key, int saved, int clearedBefore = 0) {
		// Chapters hold 15 levels: level 20 saves 20 - 15 = 5 under CH02, and level 40 saves 10
		// under CH03. Level 46 belongs to chapter 4 and leaves CH03 at 0, and a saved 10 is not
		// lowered by clearing level 20.
		PlayerPrefs.SetInt(key, clearedBefore);
		Load(level);
		Collide("Goal", "Orange");
		Engine.RunFrames(101);
		Assert.Equal(saved, PlayerPrefs.GetInt(key));
	}

	[Fact]
	public void TheHudShowsTheLevelAndItsButtonsReachScenesAndTheEngine() {
		Assert.Equal("Level 1", Get<Text>("LevelNumber").text);
		Get<GeneralBtnControllers>("HUD").loadNextLevel();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		GameObject hud = GameObject.Find("HUD");
		hud.GetComponent<GeneralBtnControllers>().reloadLevel();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.NotSame(hud, GameObject.Find("HUD"));
		Get<GeneralBtnControllers>("HUD").loadAScenWithID(7);
		Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
		Get<GeneralBtnControllers>("HUD").loadSceneWithName("Menu");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		// The menu has no HUD, so a level is loaded again before the last two buttons.
		Load(1);
		Get<GeneralBtnControllers>("HUD").quitGame();
		Get<GeneralBtnControllers>("HUD").rateUs();
		Assert.True(Application.quitRequested);
		Assert.StartsWith("market://details?id=", Application.openedURL);
	}

	[Fact]
	public void OnlyABlobOfTheKeysColourOpensTheDoor() {
		Trigger("Key", "Orange");
		Assert.False(Get<Animator>("Door").GetBool("OpenDoor"));
		Assert.NotNull(GameObject.Find("Key"));
		Trigger("Key", "Yellow");
		Assert.True(Get<Animator>("Door").GetBool("OpenDoor"));
		Assert.NotNull(GameObject.Find("KeyParticles(Clone)"));
		Assert.Null(GameObject.Find("Key"));
	}

	[Fact]
	public void TheWallMarkShowsTheColourOfTheBlobOnIt() {
		StickyJellyMarkOnWall mark = Get<StickyJellyMarkOnWall>("WallMark");
		Trigger("WallMark", "Orange", "OnTriggerStay2D");
		Assert.Same(mark.orange, Get<SpriteRenderer>("WallMark").sprite);
		Trigger("WallMark", "Yellow", "OnTriggerStay2D");
		Assert.Same(mark.yellow, Get<SpriteRenderer>("WallMark").sprite);
	}

	[Fact]
	public void TheExpressionFollowsTheHorizontalVelocity() {
		// Only the horizontal component reaches the animator; the vertical 3 is ignored.
		Get<Rigidbody2D>("Orange").velocity = new Vector2(-2f, 3f);
		Engine.RunFrames(1);
		Assert.Equal(-2f, Get<Animator>("Orange").GetFloat("xSpeed"));
	}

	[Fact]
	public void TheBubbleTypesLetterByLetterAfterItsDelay() {
		Typer typer = Get<Typer>("SpeechBubble");
		// The test expects the comma in the text to appear as a line break.
		string whole = typer.jellySpeechBubbleText.Replace(",", "\n");
		Assert.Contains("\n", whole);
		// 94 frames are 1.88 s of blank bubble.
		Engine.RunFrames(94);
		Assert.Equal("", typer.textComp.text);
		for (int frame = 0; frame < 100 && typer.textComp.text != whole; frame++) {
			int before = typer.textComp.text.Length;
			Engine.RunFrames(1);
			// At most one character per frame, and the typed text is always a prefix of the whole.
			Assert.InRange(typer.textComp.text.Length - before, 0, 1);
			Assert.StartsWith(typer.textComp.text, whole);
		}
		Assert.Equal(whole, typer.textComp.text);
	}

	[Fact]
	public void ABannerIsRequestedAtTheBottom() {
		Assert.Same(AdSize.Banner, BannerView.last.size);
		Assert.Equal(AdPosition.Bottom, BannerView.last.position);
		Assert.True(BannerView.last.loaded);
	}
}
