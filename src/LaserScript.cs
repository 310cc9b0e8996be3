/*
 * Each frame a ray is cast from the start point toward the end point, skipping layer 8, and the
 * laser line and particle object are placed at the first hit. A hit on an Orange or Yellow object
 * spawns the matching broken prefab and particles, destroys the object, starts a camera shake and
 * sends On_Player_Dead to Parent_GameWorld. DoShake sets the shake fields, and Update consumes
 * them, finding the camera by name each frame.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour {

	public Transform laserStartPoint;
	public Transform laserEndPoint;
	LineRenderer laserLineRenderer;
	Vector3 updatedP;
	Vector3 updatedPto;
	public GameObject particle;

	public GameObject broken_orange;
	public GameObject broken_yellow; 
	public GameObject broken_yellow_particles;
	public GameObject broken_orange_particles;

	private GameObject parentGameWorld;

	// Use this for initialization
	void Start () {
		laserLineRenderer = GetComponent<LineRenderer> ();
		laserLineRenderer.SetWidth(0.08f, 0.08f);
		updatedP = laserStartPoint.position;
		updatedPto = laserEndPoint.position;
		parentGameWorld = GameObject.Find("Parent_GameWorld");
	}

	// Update is called once per frame
	void Update () {

		laserLineRenderer = GetComponent<LineRenderer> ();
		laserLineRenderer.SetPosition (0, laserStartPoint.position);

		// 1<<8 selects layer 8 and ~ inverts the mask, so the ray can hit every layer except that
		// one.
		LayerMask layerMask = 1<<8; //Laser
		// The ray reaches 500 units at most; with no hit, the line's second point keeps whatever
		// value it last had.
		RaycastHit2D hit = Physics2D.Raycast(laserStartPoint.position, 
			laserEndPoint.position - laserStartPoint.position, 500.0f, ~layerMask);

		if (hit.collider != null) {
			laserLineRenderer.SetPosition(1,new Vector3(hit.point.x,hit.point.y,laserEndPoint.position.z));
			particle.transform.position = new Vector3 (hit.point.x, hit.point.y, laserEndPoint.position.z);

			if (hit.collider.gameObject.tag == "Orange" || hit.collider.gameObject.tag == "Yellow") {
				if (hit.collider.gameObject.tag == "Orange") {
					Instantiate (this.broken_orange, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
					Instantiate (this.broken_orange_particles, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
					DoShake ();
				} else if (hit.collider.gameObject.tag == "Yellow") {
					Instantiate (this.broken_yellow, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
					Instantiate (this.broken_yellow_particles, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
					DoShake ();
				}
				Destroy (hit.collider.gameObject);
				parentGameWorld.SendMessage ("On_Player_Dead");
			}
		}
		// Intensity starts at 0.4 and drops 0.02 per frame, so a shake lasts about 20 frames. Each
		// frame the camera jumps to a random offset from where the shake began, and it goes back
		// there at the end.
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
	/// Restarts at 0.4 even mid-shake, and then takes the camera's current, possibly offset,
	/// position as the point it returns to.
	/// </summary>
	public void DoShake(){
		OriginalPos = GameObject.Find ("Main Camera").transform.position;
		OriginalRot = GameObject.Find ("Main Camera").transform.rotation;
		ShakeIntensity = 0.4f;
		ShakeDecay = 0.02f;
		Shaking = true;

	}
}
