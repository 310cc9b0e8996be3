using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

/*Obtain Input Rotation from UI controls*/
/*Reload Level when the player dies*/
public class GameWorldRotation : MonoBehaviour {

	bool isPlayerDead;
	private float reloadCoolDownElapsedTime;
	bool isGameWon;

	InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		RequestInterstitial ();
	}

	// Each load of the level makes its own interstitial, so the old one is released.
	void OnDestroy () {
		interstitial.Destroy ();
	}

	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		this.interstitial = new InterstitialAd(adUnitId);

		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	/// <summary>
	/// Called by hazards through SendMessage. The count lives in PlayerPrefs, so it survives the
	/// level reload.
	/// </summary>
	public void On_Player_Dead()
	{
		isPlayerDead = true;
		int count = PlayerPrefs.GetInt ("PLAYER_DEATH_COUNT");
		PlayerPrefs.SetInt ("PLAYER_DEATH_COUNT", (count + 1));

		// The threshold is redrawn on every death from 5 to 9, because the int Random.Range
		// excludes its max. The count resets even when no ad is loaded.
		if (PlayerPrefs.GetInt ("PLAYER_DEATH_COUNT") >= Random.Range (5, 10)) {
			
			PlayerPrefs.SetInt ("PLAYER_DEATH_COUNT", 0);

			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
			}
		}

	}
	public void OnGameWon()//called from GameWon.cs
	{
		isGameWon = true;
	}

	// Update is called once per frame
	void Update () {
		if (isPlayerDead) {
			reloadCoolDownElapsedTime += Time.deltaTime;
			// After 1.5 s the scene reloads, which also recreates this object with isPlayerDead
			// false.
			if (reloadCoolDownElapsedTime >= 1.5f) {
				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
			}
		}
		if (!isPlayerDead && !isGameWon) {
			if (Input.GetKey (KeyCode.LeftArrow)) {
				transform.Rotate (Vector3.forward * Time.deltaTime * 50);
			}
			if (Input.GetKey (KeyCode.RightArrow)) {
				transform.Rotate (Vector3.back * Time.deltaTime * 50);
			}

			//Touch Systems
			if (Input.touchCount == 1) {
			
				// A single touch on the left half tilts the same way as the left arrow.
				if (Input.GetTouch (0).position.x <= Screen.width / 2) {
					transform.Rotate (Vector3.forward * Time.deltaTime * 50);
				} else if (Input.GetTouch (0).position.x > Screen.width / 2) {
					transform.Rotate (Vector3.back * Time.deltaTime * 50);
				}
			}
		}
	}

}
