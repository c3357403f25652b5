using UnityEngine;

public class Wave_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha follows local y: at y=0 it is 18.2/255, and each unit of height lowers it by
		// 7.9/255.
		GetComponent<SpriteRenderer>().color=new Color(GetComponent<SpriteRenderer>().color.r,GetComponent<SpriteRenderer>().color.g,GetComponent<SpriteRenderer>().color.b,(transform.localPosition.y*-7.9f+18.2f)/255 );
	}
}
