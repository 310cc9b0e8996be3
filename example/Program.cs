/*
 * Drives one run of the game through the stubbed engine and prints what its scripts did. Main
 * loads level 1 through the handler that Scenes.Install sets, then holds keys and touches and
 * sends contact messages straight to objects. It runs frames until a reload and a win appear, then
 * pages chapters on the menu and opens level 2. Each frame adds 0.02 s to Time.time.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part: loads a level and the menu, runs frames, holds keys and touches and
/// delivers contacts, then prints what the game's scripts did.
/// </summary>
public static class Program {

	/// <summary>
	/// The object must be loaded and active in its hierarchy; otherwise Find gives null and this
	/// line throws.
	/// </summary>
	static T Get<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	static float Tilt() {
		return GameObject.Find("Parent_GameWorld").transform.rotation.eulerAngles.z;
	}

	// Runs frames until the condition holds and says how long that took.
	static float SecondsUntil(Func<bool> condition) {
		// Never returns if the condition stays false. Time advances 0.02 s per frame, so a result
		// of 1.50 means 75 frames.
		float start = Time.time;
		while (!condition()) {
			Engine.RunFrames(1);
		}
		return Time.time - start;
	}

	public static void Main() {
		Scenes.Install();
		SceneManager.LoadScene(1);
		// One frame lets every script run Start before the HUD and banner are read.
		Engine.RunFrames(1);
		Console.WriteLine("HUD: " + Get<Text>("LevelNumber").text + "; banner loaded at the " + BannerView.last.position);

		Input.heldKeys.Add(KeyCode.LeftArrow);
		Engine.RunFrames(50);
		Input.heldKeys.Clear();
		Console.WriteLine("Left arrow held 1 s: the world turned to " + Tilt() + " degrees");
		// At x 1180 on a 1280-wide screen the touch lies in the right half, and 25 frames are half
		// a second.
		Input.touches.Add(new Touch { position = new Vector2(Screen.width - 100, 300) });
		Engine.RunFrames(25);
		Input.touches.Clear();
		Console.WriteLine("Right half touched 0.5 s: the world turned to " + Tilt() + " degrees");

		GameObject yellow = GameObject.Find("Yellow");
		GameObject.Find("Key").SendMessage("OnTriggerEnter2D", yellow.GetComponent<CircleCollider2D>());
		Console.WriteLine("Yellow took the key: door open " + Get<Animator>("Door").GetBool("OpenDoor") + ", key left " + (GameObject.Find("Key") != null));
		GameObject.Find("WallMark").SendMessage("OnTriggerStay2D", yellow.GetComponent<CircleCollider2D>());
		Console.WriteLine("Yellow on the wall mark: it shows " + Get<SpriteRenderer>("WallMark").sprite.name);
		Get<Rigidbody2D>("Orange").velocity = new Vector2(1.5f, 0f);
		Engine.RunFrames(1);
		Console.WriteLine("Orange sliding at 1.5: its xSpeed is " + Get<Animator>("Orange").GetFloat("xSpeed"));
		// Two samples 30 frames (0.6 s) apart; line breaks print as | to keep each sample on one
		// line.
		for (int i = 0; i < 2; i++) {
			Engine.RunFrames(30);
			Console.WriteLine("The bubble shows \"" + Get<Text>("SpeechBubble").text.Replace("\n", "|") + "\" at " + Time.time.ToString("0.00") + " s");
		}

		GameObject.Find("Spike").SendMessage("OnCollisionEnter2D", new Collision2D(yellow));
		Console.WriteLine("Yellow hit the spike: " + GameObject.Find("broken_yellow(Clone)").name + " left, deaths " + PlayerPrefs.GetInt("PLAYER_DEATH_COUNT"));
		// Yellow exists again only once a scene load has rebuilt the level.
		float reload = SecondsUntil(() => GameObject.Find("Yellow") != null);
		Console.WriteLine("The level reloaded " + reload.ToString("0.00") + " s later, level " + SceneManager.GetActiveScene().buildIndex);

		Engine.RunFrames(1);
		GameObject.Find("Goal").SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Orange")));
		float win = SecondsUntil(() => GameObject.Find("WinCanvas(Clone)") != null);
		Console.WriteLine("Orange reached the goal: the win showed " + win.ToString("0.00") + " s later, chapter 1 cleared up to " + PlayerPrefs.GetInt("LEVEL_CLEARED_CH01"));

		Get<GeneralBtnControllers>("HUD").loadAScenWithID(0);
		Engine.RunFrames(1);
		ChapterAndLevelController chapters = Get<ChapterAndLevelController>("ChapterController");
		chapters.loadNextChapterPanel();
		Console.WriteLine("Menu, next chapter: " + chapters.chapterText.text);
		chapters.loadPrevChapterPanel();
		chapters.loadPrevChapterPanel();
		Console.WriteLine("Menu, back twice: " + chapters.chapterText.text);
		chapters.loadNextChapterPanel();
		Engine.RunFrames(1);
		for (int level = 1; level <= 3; level++) {
			// Equals compares all four colour fields, so only exact gray counts as locked; Find
			// sees only buttons whose panel is active, so a hidden panel makes Get throw.
			bool locked = Get<Image>("LevelButton" + level).color.Equals(Color.gray);
			Console.WriteLine("Level " + level + " button: " + (locked ? "locked" : "open"));
		}
		Get<LevelManager>("LevelButton2").loadThisLevel();
		Engine.RunFrames(1);
		Console.WriteLine("Level 2 button pressed: " + SceneManager.GetActiveScene().name + " loaded, HUD " + Get<Text>("LevelNumber").text);
	}
}
