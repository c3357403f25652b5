using UnityEngine;

public class Prick_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spikes under a parent whose name has "Prick" copy its colour each frame.
		if (transform.parent.name.Contains ("Prick")) {
			transform.GetComponent<SpriteRenderer> ().color = transform.parent.GetComponent<SpriteRenderer> ().color;
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.name == "Player") {
			Player_Script._instance.Died ();
		}
	}
}
