/*
 * Drives the game from standard input. Start hooks Levels.Build into level loading, releases all
 * keys, queues MainScene and runs two frames: the first builds the menu at its end and the second
 * runs the menu's scripts. Each later line goes through Do, which applies one command and appends
 * a status line read from the static instances of the player, shadow, camera and data scripts,
 * which exist in every level. Contacts holds touching collider pairs, and every frame sends stay
 * messages to each pair before the engine runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The engine host's part: loads the levels, runs frames and turns typed lines into the player's
// input and contacts. One command a line; a status line follows each.
public static class Host {

	public static readonly List<GameObject[]> Contacts = new List<GameObject[]> ();

	public static void Main () {
		Start ();
		Console.WriteLine (Status ());
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.WriteLine (Do (line));
	}

	public static void Start () {
		Application.SetLevelBuilder (Levels.Build);
		ReleaseKeys ();
		Application.LoadLevel ("MainScene");
		Frames (2);
	}

	// Runs one command and returns what it prints, the status line last.
	public static string Do (string line) {
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string said = "";
		try {
			said = Command (words);
		} catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException || e is ArgumentException) {
			said = "usage: press KEY | release | click PATH | touch PATH PATH | part PATH PATH | move PATH X Y | wait N | show PATH\n";
		}
		return said + Status ();
	}

	static string Command (string[] words) {
		if (words.Length == 0)
			return "";
		if (words [0] == "release") {
			ReleaseKeys ();
			return "";
		}
		if (words [0] == "press") {
			// The key stays held until release; GetKeyDown sees it only during the next frame, and
			// pressing a key that is already held counts as no new press.
			Input.SetKey ((KeyCode)Enum.Parse (typeof (KeyCode), words [1], true), true);
			return "";
		}
		if (words [0] == "wait") {
			Frames (int.Parse (words [1]));
			return "";
		}
		GameObject a = Find (words [1]);
		if (a == null)
			return "no object at " + words [1] + "\n";
		switch (words [0]) {
		case "click":
			// A script lacking one of the two methods ignores it; an inactive object gets neither.
			a.SendMessage ("GetButton");
			a.SendMessage ("SetSound");
			return "";
		case "move":
			// X and Y use a dot as the decimal mark whatever the machine's culture; z is kept.
			a.transform.position = new Vector3 (Number (words [2]), Number (words [3]), a.transform.position.z);
			return "";
		case "show":
			return Show (a);
		case "touch":
		case "part":
			GameObject b = Find (words [2]);
			if (b == null || a.GetComponent<Collider2D> () == null || b.GetComponent<Collider2D> () == null)
				return "no collider at " + words [2] + " or " + words [1] + "\n";
			// A pair is stored once, in either order; part sends exit even for a pair that never
			// touched.
			Contacts.RemoveAll (c => c [0] == a && c [1] == b || c [0] == b && c [1] == a);
			if (words [0] == "part") {
				Send ("OnTriggerExit2D", a, b);
				return "";
			}
			Contacts.Add (new[] { a, b });
			Land (a, b);
			Land (b, a);
			Send ("OnTriggerEnter2D", a, b);
			return "";
		}
		throw new ArgumentException ();
	}

	static void ReleaseKeys () {
		foreach (KeyCode key in Enum.GetValues (typeof (KeyCode)))
			Input.SetKey (key, false);
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// The one piece of physics the scripts need: a body, or its foot, that touches a solid collider
	// stops falling or rising.
	static void Land (GameObject a, GameObject b) {
		Rigidbody2D body = a.GetComponent<Rigidbody2D> ();
		// The foot has no body of its own, so a touch between Player/Foot and Ground zeroes the
		// player's vertical speed; a trigger such as the spike leaves it.
		if (body == null && a.transform.parent != null)
			body = a.transform.parent.GetComponent<Rigidbody2D> ();
		if (body != null && !b.GetComponent<Collider2D> ().isTrigger)
			body.velocity = new Vector2 (body.velocity.x, 0);
	}

	static void Send (string message, GameObject a, GameObject b) {
		a.SendMessage (message, b.GetComponent<Collider2D> ());
		b.SendMessage (message, a.GetComponent<Collider2D> ());
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			// Stay messages go out before the frame's updates, from a copy of the list.
			foreach (GameObject[] c in Contacts.ToArray ())
				Send ("OnTriggerStay2D", c [0], c [1]);
			Application.RunFrame ();
		}
	}

	// A path from the scene's root, as GameObject.Find takes it; hidden objects are found too.
	public static GameObject Find (string path) {
		// "/Menu/Select" and "Menu/Select" both give root Menu, then its child Select; any missing
		// step gives null.
		string[] names = path.TrimStart ('/').Split ('/');
		GameObject root = Levels.Roots.Find (r => r.name == names [0]);
		Transform t = root == null ? null : root.transform;
		for (int i = 1; i < names.Length && t != null; i++)
			t = t.FindChild (names [i]);
		return t == null ? null : t.gameObject;
	}

	static string Show (GameObject go) {
		string text = go.name + " active " + go.activeInHierarchy + " position " + Point (go.transform.position);
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
		if (sprite != null)
			text += " color " + sprite.color;
		UILabel label = go.GetComponent<UILabel> ();
		if (label != null)
			text += " text " + label.text + " alpha " + label.alpha.ToString ("0.##", CultureInfo.InvariantCulture);
		return text + "\n";
	}

	static string Point (Vector3 v) {
		return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", v.x, v.y);
	}

	static string Status () {
		Player_Script player = Player_Script._instance;
		Vector2 v = player.GetComponent<Rigidbody2D> ().velocity;
		return string.Format (CultureInfo.InvariantCulture, "[{0}] time {1} player {2} velocity {3} R/L/S {4}/{5}/{6} lived {7} shadow {8} survive {9} camera {10} stage {11} sound {12}",
			Application.loadedLevelName, Time.timeScale, Point (player.transform.position), Point (new Vector3 (v.x, v.y, 0)),
			player.Right_State, player.Left_State, player.Stand_State, player.Lived, Point (Shadow_Script._instance.transform.position),
			Shadow_Script._instance.isSurvive (), Point (Camera_Script._instance.transform.position), Data_Script._instance.Current_Stage, Data_Script._instance.Sound);
	}
}
