using UnityEngine;

public class Title_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Follows the camera every frame at z 99.
	transform.position = new Vector3(Camera_Script._instance.transform.position.x,Camera_Script._instance.transform.position.y,99);
	}
}
