using UnityEngine;

public class PlayerExpressionController : MonoBehaviour {

	Animator Anim;
	// Use this for initialization
	void Start () {
		Anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Needs a Rigidbody2D on the same object. The animator's xSpeed follows horizontal
		// velocity every frame.
		Anim.SetFloat("xSpeed", GetComponent<Rigidbody2D>().velocity.x);
	}
}
