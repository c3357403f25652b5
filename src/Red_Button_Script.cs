using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Red_Button_Script : MonoBehaviour {


	/// <summary>
	/// Stored in Start; nothing reads it.
	/// </summary>
	private float Position_Y;

	// Use this for initialization
	void Start () {
		Position_Y = transform.localPosition.y;

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerExit2D(Collider2D other){
	}

	void OnTriggerEnter2D(Collider2D other){
	}
}
