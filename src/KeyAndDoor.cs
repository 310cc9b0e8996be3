/*
 * A collider tagged with doorColor entering this trigger sets the door Animator's OpenDoor flag,
 * spawns particles here and destroys this object, so it fires once.
 */
using UnityEngine;

public class KeyAndDoor : MonoBehaviour {

	public GameObject door;
	public GameObject keyParticleSystem;
	public string doorColor = "Yellow";
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == doorColor) {
			door.GetComponent<Animator>().SetBool("OpenDoor", true);
			Instantiate (keyParticleSystem, gameObject.transform.position, gameObject.transform.rotation);
			Destroy (gameObject);
		}
	}
}
