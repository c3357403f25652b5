/*
 * Update relabels the button every frame from Data_Script.Sound. SetSound flips that value, saves
 * it under the "Sound" key, and mutes or restores the listener. Any value other than 1 counts as
 * off.
 */
using UnityEngine;

public class Sound_Button_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(Data_Script._instance.Sound==1)
		{GetComponent<UILabel>().text="SOUND:ON";}
		else {GetComponent<UILabel>().text="SOUND:OFF";}
	}

	public void SetSound()
	{
		if (Data_Script._instance.Sound == 1) 
		{
			Data_Script._instance.Sound = 0; PlayerPrefs.SetInt("Sound",0);
			AudioListener.volume = 0f;
		}
		else 
		{
			Data_Script._instance.Sound = 1;PlayerPrefs.SetInt("Sound",1);
			AudioListener.volume = 1f;
		}
	}
}
