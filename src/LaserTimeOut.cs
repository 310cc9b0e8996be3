using UnityEngine;

public class LaserTimeOut : MonoBehaviour {

	public float timeOut = 0.4f;
	public GameObject[] lasers;//assign in inspector
	public GameObject[] laserParticles;//assign in inspector
	// Use this for initialization
	private float elapsedTime = 0f;
	private int timedOutLaserID;
	void Start () {
		timedOutLaserID = Random.Range(0,lasers.Length); 
	}
	
	// Update is called once per frame
	void Update () {
		elapsedTime = elapsedTime + Time.deltaTime;

		// Every timeOut seconds all lasers come back on, then one random index is switched off to
		// leave a gap. laserParticles must be at least as long as lasers.
		if (elapsedTime >= timeOut) {
			for (int i = 0; i < lasers.Length; i++) {
				lasers [i].SetActive (true);
				laserParticles [i].SetActive (true);
			}
			int index = UnityEngine.Random.Range (0, lasers.Length);
			lasers [index].SetActive (false);
			laserParticles [index].SetActive (false);
			elapsedTime = 0f;

		}
	}
}
