/*
 * Routes UI button presses to player actions or the pause menu, choosing the action by the
 * GameObject's name, so one component serves every button. Restart_Button pauses by setting
 * Time.timeScale to 0 and showing its Sound, Resume and Return children. Resume, one of those
 * children, reaches them through its parent to hide them again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Button_Script : MonoBehaviour {



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame, Shadow_Button shows its Shadow_On child while the shadow reports it
		// survives, and hides it otherwise.
		if (gameObject.name == "Shadow_Button") {
			if(Shadow_Script._instance.isSurvive())
				transform.FindChild("Shadow_On").gameObject.SetActive(true);
			else
				transform.FindChild("Shadow_On").gameObject.SetActive(false);
		}
	}

	public void GetButton(){
		if (gameObject.name == "Resume") {
			Time.timeScale = 1;
			transform.parent.FindChild("Sound").gameObject.SetActive(false);
			transform.parent.FindChild("Resume").gameObject.SetActive(false);
			transform.parent.FindChild("Return").gameObject.SetActive(false);
		}
		if (gameObject.name == "Return") {
			Application.LoadLevel("MainScene");
		}

		// Resume and Return are handled above this check, so they still work while paused. Every
		// gameplay button below is ignored at timeScale 0.
		if (Time.timeScale == 0)
			return;
		

	
		if (gameObject.name == "Right_Button") {
			Player_Script._instance.Set_Right();
		} else if (gameObject.name == "Left_Button"){
			Player_Script._instance.Set_Left();
		}else if (gameObject.name == "Up_Button"){
			Player_Script._instance.Set_Jump();
		}else if (gameObject.name == "Shadow_Button"){
			Player_Script._instance.Emit_Shadow();
		}else if (gameObject.name == "Restart_Button"){
			transform.FindChild("Sound").gameObject.SetActive(true);
			transform.FindChild("Resume").gameObject.SetActive(true);
			transform.FindChild("Return").gameObject.SetActive(true);
			Time.timeScale = 0;
		}
			

	}
}
