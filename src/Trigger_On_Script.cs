/*
 * Shows or hides an object when a trigger fires, fading its sprite over 0.5 s. Objects tagged
 * Trigger_On_Active appear on Trigger_On1 and vanish on Trigger_Off1, and others do the reverse.
 * The state flag turns repeated calls into no-ops, so callers may call these every frame.
 */
using UnityEngine;
using DG.Tweening;
public class Trigger_On_Script : MonoBehaviour {

	bool Active;
	bool state;
	Color startColor;
	Tween tween;
	// Use this for initialization
	void Start () {
	 startColor = GetComponent<SpriteRenderer>().color;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Trigger_On1()
	{
		if(state){return;}
		tween.Complete();
		if (tag == "Trigger_On_Active") {
						gameObject.SetActive (true);
						tween = GetComponent<SpriteRenderer>().DOFade(1,0.5f);

				} else {
			// Before deactivating, a player parented under this object is moved back under the
			// game root so it is not disabled along with it.
			tween = GetComponent<SpriteRenderer>().DOFade(0,0.5f).OnComplete(() => {if(Player_Script._instance.transform.IsChildOf(transform)){
				Player_Script._instance.transform.parent=Player_Script._instance.game.transform;}
				gameObject.SetActive(false);});

				}
		state = true;
	}

	
	public void Trigger_Off1()
	{
		if(!state){return;}
		tween.Complete();
		if (tag == "Trigger_On_Active") 
		{
			tween = GetComponent<SpriteRenderer>().DOFade(0,0.5f).OnComplete(() => {if(Player_Script._instance.transform.IsChildOf(transform)){
				Player_Script._instance.transform.parent=Player_Script._instance.game.transform;}
				gameObject.SetActive(false);});
		} 
		else 
		{
			gameObject.SetActive(true);
			tween = GetComponent<SpriteRenderer>().DOFade(1,0.5f);
		}
		state = false;
	}
}
