using UnityEngine;

public class Text_Trigger_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The hint starts hidden. Its TweenAlpha is enabled on first contact to fade it in.
		transform.FindChild ("Label").GetComponent<UILabel> ().alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		// Matching is by object name, so renaming Player or Shadow stops hints from showing.
		if (other.name == "Player" || other.name == "Shadow") {
						transform.FindChild ("Label").GetComponent<TweenAlpha> ().enabled = true;
				}
	}
}
