using UnityEngine;

public class bOSS_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		// Only the player dies here. The shadow passes through unharmed.
		if(other.name=="Player")
		{Player_Script._instance.Died ();}
	}
}
