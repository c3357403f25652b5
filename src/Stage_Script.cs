using UnityEngine;

/// <summary>
/// Holds the data for one stage entry: its name and whether it is cleared and starred.
/// </summary>
public class Stage_Script : MonoBehaviour {

	public string name;
	public bool Clear=false;
	public bool Star=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
