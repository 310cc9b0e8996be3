using UnityEngine;

public class StickyJellyMarkOnWall : MonoBehaviour {
	public Sprite orange;
	public Sprite yellow;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Runs on every step while a blob overlaps, so the mark shows the colour of the blob touching
	/// it.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "Orange") {
			GetComponent<SpriteRenderer> ().sprite = this.orange;
		} else if (other.gameObject.tag == "Yellow") {
			GetComponent<SpriteRenderer> ().sprite = this.yellow;
		}
	}
}
