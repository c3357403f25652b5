/*
 * Tracks the player's ground contact from a foot trigger. Staying on a solid collider that is not
 * the player, the shadow, Body_Collide or layer 10 marks the player standing. Leaving such a
 * collider clears standing and jumping. A layer 11 collider carries the player as its child until
 * the foot leaves it.
 */
using UnityEngine;

public class Foot_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerStay2D(Collider2D other){
		if (other.isTrigger) {
			return;
		}
		if (other.name != "Player" && other.name != "Shadow" && other.gameObject.layer != 10 && other.name != "Body_Collide") {
			Player_Script._instance.Set_Stand ();
			Player_Script._instance.Stop = false;
		}

		if (other.gameObject.layer == 11) {
			Player_Script._instance.transform.parent = other.transform;
		}

		
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.isTrigger) {
			return;
		}
		if (other.name != "Player" && other.name != "Shadow" && other.gameObject.layer != 10 && other.name != "Body_Collide") {
			Player_Script._instance.Jump_State = false;
			Player_Script._instance.Stand_State = false;
			Player_Script._instance.transform.parent = Player_Script._instance.game.transform;
		}
		if (other.gameObject.layer != 11) {
			// Leaving any collider outside layer 11 also returns the player to game, the parent it
			// started under.
			Player_Script._instance.transform.parent = Player_Script._instance.game.transform;
		}

	}

	void OnTriggerEnter2D(Collider2D other){
		
		if (other.tag == "Trigger_Block") {
			// The trigger's name must be integer text, or int.Parse throws. The same index is
			// passed to both calls on the block's parent.
			other.transform.parent.gameObject.GetComponent<Trigger_Block_Script> ().SetActive(int.Parse(other.name));
			other.transform.parent.gameObject.GetComponent<Trigger_Block_Script> ().SetRed(int.Parse(other.name));
		}
		

	}
}
