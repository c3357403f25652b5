/*
 * Holds stage progress that Start loads from PlayerPrefs. StageMap maps each stage key to 1 once
 * cleared, Current_Stage names the last saved stage, and Sound is the audio setting that
 * Player_Script reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class Data_Script : MonoBehaviour {

	public static Data_Script _instance;

	// Use this for initialization
	public Dictionary<string, int> StageMap;
	public string Current_Stage;

	public int Sound;
	void Awake(){
		_instance = this;
	}
	void Start () {
		StageMap = new Dictionary<string, int>();
		// Keys run from 1-1 to 6-8, 48 in all, each defaulting to 0; key 0 defaults to 1.
		for (int i = 1; i != 7; i++) {
			for (int j = 1; j != 9; j++) {
				StageMap.Add (i + "-" + j, PlayerPrefs.GetInt (i + "-" + j, 0));
			}
		}
		StageMap.Add("0",PlayerPrefs.GetInt ("0", 1));
		Current_Stage = PlayerPrefs.GetString ("Current_Stage", "0");

		Sound = PlayerPrefs.GetInt ("Sound", 1);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Save(string m){
		// m must be a key built in Start, or the indexer throws. A stage already cleared returns
		// here and leaves Current_Stage unchanged.
		if (StageMap [m] == 1)
			return;
		
		StageMap [m] = 1;
		Current_Stage = m;
		PlayerPrefs.SetInt (m, 1);
		PlayerPrefs.SetString ("Current_Stage", m);

	}

	public bool GetLight(string m){
		int light = PlayerPrefs.GetInt (m, 0);
		if (light == 1)
			return true;
		return false;
	}
}
