/*
 * Turns player or shadow contact into calls on a Trigger_On_Script. A Trigger2 trigger fires once
 * on first contact and then disables itself. Other triggers act as pressure plates: they track
 * contact by collider name and, every frame, turn the body red and call Trigger_On1 while pressed,
 * or yellow and Trigger_Off1 otherwise.
 */
using UnityEngine;

public class Trigger_Script : MonoBehaviour {

	public Trigger_On_Script Trigger_On;

	/// <summary>
	/// Separate flags keep the plate pressed while either body is still on it after the other
	/// leaves.
	/// </summary>
	bool playerOn;
	bool shadowOn;
	Color lastColor;
	// Use this for initialization

	void Awake()
	{if (tag=="Trigger2"){return;}
		transform.FindChild ("Body").FindChild ("TriggerBody").GetComponent<SpriteRenderer> ().color = new Color (240f / 255f, 253f / 255f, 9f / 255f);
		// Seeding lastColor with the yellow idle colour keeps the first unpressed frame silent.
		lastColor = transform.FindChild ("Body").FindChild ("TriggerBody").GetComponent<SpriteRenderer> ().color;
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if (tag=="Trigger2"){return;}
		if (playerOn || shadowOn) {
						transform.FindChild ("Body").FindChild ("TriggerBody").GetComponent<SpriteRenderer> ().color = Color.red;
			Trigger_On.Trigger_On1();
				} else {
						transform.FindChild ("Body").FindChild ("TriggerBody").GetComponent<SpriteRenderer> ().color = new Color (240f / 255f, 253f / 255f, 9f / 255f);
			Trigger_On.Trigger_Off1();
				}
		// The sound plays only on the frame the colour changes, so once on press and once on
		// release.
		if(transform.FindChild ("Body").FindChild ("TriggerBody").GetComponent<SpriteRenderer> ().color!=lastColor)
		{GetComponent<AudioSource>().Play();}
		lastColor = transform.FindChild ("Body").FindChild ("TriggerBody").GetComponent<SpriteRenderer> ().color;
	}

	void OnTriggerExit2D(Collider2D other)
	{if (tag=="Trigger2"){return;}
		if (other.name == "Player") { playerOn = false; }
		if (other.name == "Shadow") { shadowOn = false; }
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (tag == "Trigger2") {
				if (other.name=="Player"||other.name=="Shadow"){Trigger_On.Trigger_On1 ();
					gameObject.SetActive(false);}
				return;
		}
		if (other.name == "Player") {playerOn = true; }
		if (other.name == "Shadow") { shadowOn = true; }
	}
}
