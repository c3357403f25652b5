/*
 * GetButton handles every title-menu button, branching on the button's own name and its place in
 * the hierarchy. Top-level buttons load the current stage or switch between the SelectC and
 * ThanksC panels. Chapter buttons under SelectC reveal their unlocked levels, and level buttons
 * one level deeper load the matching scene.
 */
using UnityEngine;

public class Title_Button_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GetButton ()
	{
		Player_Script._instance.transform.parent.GetComponent<AudioSource> ().Play ();
		if (gameObject.name == "Start") {Application.LoadLevel (Data_Script._instance.Current_Stage);} 
		else 
		{
			if(gameObject.name=="Select")
			{transform.FindChild("SelectC").gameObject.SetActive(true);
				transform.parent.FindChild("Thanks").FindChild("ThanksC").gameObject.SetActive(false);
				return;
			}
			else if(gameObject.name=="Sound")
			{
				transform.parent.FindChild("Select").FindChild("SelectC").gameObject.SetActive(false);
				transform.parent.FindChild("Thanks").FindChild("ThanksC").gameObject.SetActive(false);
				return;
			}
			else if(gameObject.name=="Thanks")
			{transform.parent.FindChild("Select").FindChild("SelectC").gameObject.SetActive(false);
				transform.parent.FindChild("Thanks").FindChild("ThanksC").gameObject.SetActive(true);
				return;
			}
		}
		if(transform.parent.name=="SelectC")
		{int i=int.Parse(transform.name);
			if(transform.gameObject.name=="0")
			{
				Application.LoadLevel("0");
				return;
			}
			// Hides level buttons 1 to 8 of chapters 1 to 6, then shows those of this chapter
			// whose "i-k" entry in StageMap exists and is nonzero.
			for(int j=1;j!=7;j++)
				for(int k=1;k!=9;k++)
			{transform.parent.FindChild(j.ToString()).FindChild(k.ToString()).gameObject.SetActive(false);}
			for(int k=1;k!=9;k++)
			{if(Data_Script._instance.StageMap.ContainsKey((i).ToString()+"-"+k.ToString())&& Data_Script._instance.StageMap[(i).ToString()+"-"+k.ToString()]!=0)
			{transform.FindChild(k.ToString()).gameObject.SetActive(true);}}
		}
		if(transform.parent==null){return;}
		if(transform.parent.parent==null){return;}
		if(transform.parent.parent.name=="SelectC")
		{
			// The chapter comes from the parent's name and the level from this button's, so level
			// "3" under chapter "2" loads scene "2-3".
			int i=int.Parse(transform.parent.name);
			int j=int.Parse(transform.name);
			Application.LoadLevel(i+"-"+j);

		}

	}
}
