using UnityEngine;

public class Trigger_Block_Child_Script : MonoBehaviour {
	bool lastActive;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
