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
			// The dying player is frozen: no velocity, no gravity.
			Player_Script._instance.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			Player_Script._instance.GetComponent<Rigidbody2D> ().gravityScale = 0;
		}

	}

}
