/*
 * An Orange object colliding with this one wins the level: Parent_GameWorld gets OnGameWon, and
 * each physics step then eases the main camera toward this object and zooms it in. After two
 * seconds the win animation and canvas spawn once, and chapter progress is saved to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameWon : MonoBehaviour {
	//Required
	public GameObject gameWonAnimation;
	public Canvas gameWonCanvas;
	private bool gameWon = false;
	//Optional
	public Text level_ID_text;
	private float elapsedTime = 0f;
	/// <summary>
	/// Makes the spawns and the save run once while the camera keeps easing.
	/// </summary>
	private bool alreadyCanvasLoaded = false;

	//references
	private GameObject _mainCamera;
	GameObject parentGameWorld;




	// Use this for initialization
	void Start () {
		_mainCamera = GameObject.Find ("Main Camera");
		parentGameWorld = GameObject.Find ("Parent_GameWorld");
	}
	
	void FixedUpdate () {
		if (gameWon) {
			// With t as the fixed step, each step covers that share of the remaining gap, 2% at a
			// 0.02 s step, so the camera slows as it nears the target; the next line restores z.
			Vector2 newPosition = Vector2.Lerp(_mainCamera.transform.position, transform.position, Time.fixedDeltaTime);
			_mainCamera.transform.position = new Vector3(newPosition.x, newPosition.y, _mainCamera.transform.position.z);

			float currentSize = _mainCamera.GetComponent<Camera>().orthographicSize;
			_mainCamera.GetComponent<Camera>().orthographicSize = Mathf.Lerp(currentSize, 1, Time.fixedDeltaTime);

			elapsedTime += Time.deltaTime;
			if (elapsedTime >= 2f && !alreadyCanvasLoaded) {
				Vector3 animationLocation = new Vector3(transform.position.x,transform.position.y,transform.position.z-5);
				Instantiate (gameWonAnimation, animationLocation, Quaternion.identity);
				Instantiate (gameWonCanvas, transform.position, Quaternion.identity);
				alreadyCanvasLoaded = true;
				int activeLevel = SceneManager.GetActiveScene ().buildIndex;
				// Build indices fill 15-level chapters. Index 20 saves 5 as LEVEL_CLEARED_CH02,
				// unless more is saved already, and indices above 45 save nothing.
				if (activeLevel <= 15) {
					// GetInt gives 0 for an unsaved key, and Max keeps the best, so replaying
					// level 3 after clearing 7 leaves 7.
					PlayerPrefs.SetInt ("LEVEL_CLEARED_CH01", Mathf.Max (activeLevel, PlayerPrefs.GetInt ("LEVEL_CLEARED_CH01")));	
				}
				else if(activeLevel > 15 && activeLevel <= 30) {
					PlayerPrefs.SetInt ("LEVEL_CLEARED_CH02", Mathf.Max ((activeLevel - 15), PlayerPrefs.GetInt ("LEVEL_CLEARED_CH02")));	
				}
				else if(activeLevel > 30 && activeLevel <= 45) {
					PlayerPrefs.SetInt ("LEVEL_CLEARED_CH03", Mathf.Max ((activeLevel - 30), PlayerPrefs.GetInt ("LEVEL_CLEARED_CH03")));	
				}
			}

		}
	}
	void OnCollisionEnter2D(Collision2D coll){
		// The gameWon check sends OnGameWon only on the first such collision.
		if (!gameWon && coll.gameObject.tag == "Orange") {
			gameWon = true;
			parentGameWorld.SendMessage ("OnGameWon");
			if (level_ID_text != null) {
				level_ID_text.text = "" + SceneManager.GetActiveScene ().buildIndex;
			}
		}
	}
}
