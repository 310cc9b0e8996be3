using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a freshly loaded scene, filled as the example fills it.
/// </summary>
public abstract class SceneTest {

	protected SceneTest(int buildIndex) {
		Scenes.Install();
		PlayerPrefs.DeleteAll();
		Input.heldKeys.Clear();
		Input.touches.Clear();
		BannerView.last = null;
		InterstitialAd.shows = 0;
		Load(buildIndex);
	}

	protected static void Load(int buildIndex) {
		SceneManager.LoadScene(buildIndex);
		Engine.RunFrames(1);
	}

	protected static T Get<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static void Collide(string target, string other) {
		GameObject.Find(target).SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find(other)));
	}

	protected static void Trigger(string target, string other, string message = "OnTriggerEnter2D") {
		GameObject.Find(target).SendMessage(message, Get<CircleCollider2D>(other));
	}
}
