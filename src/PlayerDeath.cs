/*
 * Breaks an Orange or Yellow object that touches this one, whether by a solid collision or a
 * trigger. The matching broken prefab and particles spawn at its pose, the object is destroyed,
 * the camera shakes, and Parent_GameWorld receives On_Player_Dead. The shake runs in Update from
 * fields set by DoShake, offsetting the main camera each frame and restoring it afterward.
 */
using UnityEngine;


public class PlayerDeath : MonoBehaviour {

	public GameObject broken_orange;
	public GameObject broken_yellow; 
	public GameObject broken_yellow_particles;
	public GameObject broken_orange_particles;

	/// <summary>
	/// Start must find the object named Parent_GameWorld before any hit reaches SendMessage.
	/// </summary>
	private GameObject parentGameWorld;

	// Use this for initialization
	void Start () {
		parentGameWorld = GameObject.Find("Parent_GameWorld");
	}
	
	// Update is called once per frame
	void Update () {

		// Intensity starts at 0.4 and drops 0.02 per frame, about 20 frames in all. Each frame the
		// camera is placed at a random offset from its position when the shake began, and goes
		// back there when it ends.
		if (ShakeIntensity > 0) {
			GameObject.Find ("Main Camera").transform.position = OriginalPos + UnityEngine.Random.insideUnitSphere * ShakeIntensity;

			ShakeIntensity -= ShakeDecay;
		} else if (Shaking) {
			GameObject.Find ("Main Camera").transform.position = OriginalPos;
			Shaking = false;

		}
	}

	private bool Shaking;
	private float ShakeDecay;
	private float ShakeIntensity;
	private Vector3 OriginalPos;
	private Quaternion OriginalRot;

	/// <summary>
	/// Handles solid contacts; OnTriggerEnter2D below repeats the same steps for trigger colliders,
	/// so a change to one belongs in both.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Orange" || coll.gameObject.tag == "Yellow") {
		
			if (coll.gameObject.tag == "Orange" ) {
				Instantiate (this.broken_orange, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				Instantiate (this.broken_orange_particles, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				DoShake ();
			} else if (coll.gameObject.tag == "Yellow" ) {
				Instantiate (this.broken_yellow, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				Instantiate (this.broken_yellow_particles, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				DoShake ();
			}
			Destroy (coll.gameObject);
			// SendMessage calls On_Player_Dead on every component of Parent_GameWorld that defines
			// it.
			parentGameWorld.SendMessage ("On_Player_Dead");
		}
	}
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "Orange" || coll.gameObject.tag == "Yellow") {

			if (coll.gameObject.tag == "Orange" ) {
				Instantiate (this.broken_orange, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				Instantiate (this.broken_orange_particles, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				DoShake ();
			} else if (coll.gameObject.tag == "Yellow" ) {
				Instantiate (this.broken_yellow, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				Instantiate (this.broken_yellow_particles, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
				DoShake ();
			}
			Destroy (coll.gameObject);
			parentGameWorld.SendMessage ("On_Player_Dead");
		}
	}
	/// <summary>
	/// Sets a fresh 0.4 intensity even while a shake is running, and takes the camera's current,
	/// possibly offset, position as the rest point.
	/// </summary>
	public void DoShake(){
		OriginalPos = GameObject.Find ("Main Camera").transform.position;
		OriginalRot = GameObject.Find ("Main Camera").transform.rotation;
		ShakeIntensity = 0.4f;
		ShakeDecay = 0.02f;
		Shaking = true;

	}
}
