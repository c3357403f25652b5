using UnityEngine;

public class select_button_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Locks x to 0 every frame, so the button can move only vertically.
	transform.position=new Vector3(0,transform.position.y,transform.position.z);
	}
}
