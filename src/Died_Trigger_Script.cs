using UnityEngine;

public class Died_Trigger_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.name == "Player") {
			Player_Script._instance.Died ();
		}
		// Runs for any collider entering, not only the player, freezing the player's velocity and
		// gravity.
		Player_Script._instance.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		Player_Script._instance.GetComponent<Rigidbody2D> ().gravityScale = 0;

	}

}
