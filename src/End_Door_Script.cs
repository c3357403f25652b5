using UnityEngine;

public class End_Door_Script : MonoBehaviour {

	public static End_Door_Script _instance;
	// Use this for initialization

	void Awake(){
		_instance = this;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other){
		// Only the player uses a door. A door named "2" returns to the menu; any other door's name is
		// the scene loaded next and the stage saved.
		if (other.name != "Player")
			return;
		if (name == "2"){
			Application.LoadLevel ("MainScene");
			return;
		}
		Player_Script._instance.Clear (gameObject.name);
	}
}
