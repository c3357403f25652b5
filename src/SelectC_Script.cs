using UnityEngine;
using UnityEngine.UI;

public class SelectC_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		setChildActive ();
	}

	public void setChildActive(){
		// Chapters 0 to 6 are checked; child i turns on once stage i-1 is unlocked. Chapter 0 has
		// no such key, so it never turns on here.
		for (int i = 0; i != 7; i++) {
			if (Data_Script._instance.StageMap.ContainsKey (i + "-1")) {
				if (Data_Script._instance.StageMap [i + "-1"] != 0) {
					transform.FindChild (i.ToString()).gameObject.SetActive (true);
				}
			}
			
		}
	}
}
