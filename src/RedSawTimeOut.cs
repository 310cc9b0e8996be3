/*
 * Cycles a hazard between active and sleeping. After interSleepTimeInterval seconds active, it
 * sleeps for sleepTime seconds, drawn half transparent with its CircleCollider2D off, and then
 * both timers reset. While it is active, an Orange or Yellow object that collides with it is
 * replaced by broken prefabs and particles and destroyed, and On_Player_Dead is sent to
 * Parent_GameWorld.
 */
using UnityEngine;

public class RedSawTimeOut : MonoBehaviour {

	public float sleepTime = 1f;
	public float interSleepTimeInterval = 3f;

	public GameObject broken_orange;
	public GameObject broken_yellow; 
	public GameObject broken_yellow_particles;
	public GameObject broken_orange_particles;

	private GameObject parentGameWorld;

	private float sleepElapsedTime = 0f;

	private float timePassedSinceLastSleep = 0f;

	private bool isInSleepingState = false;

	private Color originalColor;


	// Use this for initialization
	void Start () {
		parentGameWorld = GameObject.Find ("Parent_GameWorld");
		this.originalColor = GetComponent<SpriteRenderer> ().color;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!isInSleepingState) {
			timePassedSinceLastSleep += Time.deltaTime;
			GetComponent<SpriteRenderer> ().color = this.originalColor;
		}
		// This runs every frame, but timePassedSinceLastSleep is frozen while sleeping, so it only
		// reapplies the sleep look until the wake step resets it; with defaults 3 and 1, the saw
		// is live for 3 s and then off for 1 s.
		if (timePassedSinceLastSleep >= interSleepTimeInterval) {
			isInSleepingState = true;
			GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);
			GetComponent<CircleCollider2D> ().enabled = false;
		}

		if (isInSleepingState) {
			sleepElapsedTime = sleepElapsedTime + Time.deltaTime;
			if (sleepElapsedTime >= sleepTime) {
				isInSleepingState = false;
				sleepElapsedTime = 0f;
				timePassedSinceLastSleep = 0f;
				GetComponent<CircleCollider2D> ().enabled = true;
			}
		}
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Orange" || coll.gameObject.tag == "Yellow") {
			if (!isInSleepingState) {
				if (coll.gameObject.tag == "Orange" ) {
					Instantiate (this.broken_orange, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
					Instantiate (this.broken_orange_particles, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				} else if (coll.gameObject.tag == "Yellow" ) {
					Instantiate (this.broken_yellow, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
					Instantiate (this.broken_yellow_particles, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				}
				Destroy (coll.gameObject);
				parentGameWorld.SendMessage ("On_Player_Dead");
			}
		}
	}
}
