/*
 * Builds the object tree of a level on each load: Roots and Host.Contacts are emptied, the data
 * object, player, shadow, camera rig and touch buttons are made for every level, then come the
 * title menu for MainScene or one fixed course for any other name. The player, shadow and camera
 * scripts go on after the components of their objects, because AddComponent on an active object
 * runs Awake at once. Scripts on inactive objects wait for Awake until those objects are shown.
 */
using System.Collections.Generic;
using UnityEngine;

// Makes each level's objects in code, as its scene would hold them: the ones the scripts look up by
// name, with their components. Tags and layers come before the scripts, since Awake reads them.
public static class Levels {

	public static readonly List<GameObject> Roots = new List<GameObject> ();

	public static void Build (string level) {
		Roots.Clear ();
		// Contact pairs of the previous level are dropped here, or Host would keep sending
		// OnTriggerStay2D between old objects.
		Host.Contacts.Clear ();
		// Made first, so Data_Script's Awake has run before any other script of the level is
		// added.
		Make ("Data", null).AddComponent<Data_Script> ();

		GameObject game = Make ("game", null);
		game.AddComponent<AudioSource> ();
		GameObject player = Make ("Player", game, 0, 0, -9);
		GameObject body = Make ("Body", player);
		GameObject bodyRenderer = Make ("BodyRenderer", body);
		bodyRenderer.AddComponent<SpriteRenderer> ();
		bodyRenderer.AddComponent<_2dxFX_DesintegrationFX> ();
		GameObject foot = Make ("Foot", player, 0, -0.5f);
		Trigger (foot).AddComponent<Foot_Script> ();
		foot.AddComponent<AudioSource> ();
		Make ("CFXM_Hit_C White", foot).AddComponent<ParticleSystem> ();
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<BoxCollider2D> ();
		player.AddComponent<AudioSource> ();
		// LightName is assigned only after AddComponent returns, so Player_Script's Awake has
		// already run with the field's default.
		player.AddComponent<Player_Script> ().LightName = "";

		GameObject shadow = Make ("Shadow", game, 0, 0, -8.5f);
		GameObject shadowBody = Make ("Body", shadow);
		shadowBody.AddComponent<AudioSource> ();
		Make ("BodyRenderer", shadowBody).AddComponent<SpriteRenderer> ();
		shadow.AddComponent<BoxCollider2D> ();
		shadow.AddComponent<AudioSource> ();
		shadow.AddComponent<Shadow_Script> ();

		GameObject rig = Make ("Camera", null);
		Make ("Left", rig, -3, 0);
		Make ("Right", rig, 12, 0);
		Make ("Down", rig, 0, -2);
		GameObject camera = Make ("Main Camera", rig, 0, 0, -10);
		camera.AddComponent<Camera> ().orthographicSize = 1.6f;
		AudioSource music = Make ("Audio Source", camera).AddComponent<AudioSource> ();
		Camera_Script view = camera.AddComponent<Camera_Script> ();
		Make ("Title", null).AddComponent<Title_Script> ();

		GameObject ui = Make ("UI", null);
		foreach (string name in new[] { "Right_Button", "Left_Button", "Up_Button", "Shadow_Button", "Restart_Button" })
			Make (name, ui).AddComponent<Button_Script> ();
		Make ("Shadow_On", ui.transform.FindChild ("Shadow_Button").gameObject);
		GameObject restart = ui.transform.FindChild ("Restart_Button").gameObject;
		// Sound, Resume and Return start hidden: their scripts' Awake waits until they are shown,
		// and Host.Find still reaches them, but SendMessage skips them, so clicks do nothing until
		// then.
		Label (Make ("Sound", restart, 0, 0, 0, false)).AddComponent<Sound_Button_Script> ();
		Make ("Resume", restart, 0, 0, 0, false).AddComponent<Button_Script> ();
		Make ("Return", restart, 0, 0, 0, false).AddComponent<Button_Script> ();

		if (level == "MainScene") {
			Menu ();
			return;
		}
		music.clip = new AudioClip ();
		Make ("Ground", null, 0, -1).AddComponent<BoxCollider2D> ();
		GameObject prick = Make ("Prick", null, 3, 0);
		prick.AddComponent<SpriteRenderer> ().color = new Color (0.8f, 0.2f, 0.2f);
		GameObject spike = Trigger (Make ("Spike", prick));
		spike.AddComponent<SpriteRenderer> ();
		spike.AddComponent<Prick_Script> ();
		Trigger (Make ("Died_Trigger", null, 0, -3)).AddComponent<Died_Trigger_Script> ();
		GameObject boss = Make ("Boss", null, 8, 0);
		Trigger (boss).AddComponent<bOSS_Script> ();

		// Platform runs first as an argument, so each platform and its script exist before its
		// switch's Trigger_Script takes it: a hidden one tagged Trigger_On_Active at x 2 and a
		// shown one at x 4, both at y 1.
		Switch ("Trigger", "Untagged", Platform ("Trigger_On", "Trigger_On_Active", false, 2), 2);
		Switch ("Trigger2", "Trigger2", Platform ("Trigger_Off", "Untagged", true, 4), 4);

		GameObject blocks = Make ("Blocks", null, 5, 0);
		for (int i = 1; i <= 3; i++) {
			// Blocks 1 to 3 sit at local x 1 to 3 under Blocks at x 5, so at world x 6, 7 and 8;
			// only block 1 starts active and opaque.
			GameObject block = Make (i.ToString (), blocks, i, 0, 0, i == 1, "Trigger_Block");
			Color shade = new Color (1, 1, 1, i == 1 ? 1 : 0);
			Trigger (block).AddComponent<SpriteRenderer> ().color = shade;
			block.AddComponent<AudioSource> ();
			Make ("Sprite", Make ("Frame", block)).AddComponent<SpriteRenderer> ().color = shade;
		}
		blocks.AddComponent<Trigger_Block_Script> ();

		Make ("Lift", null, 6, 0, 0, true, "Untagged", 11).AddComponent<BoxCollider2D> ();
		Make ("Wall", null, 7, 0, 0, true, "Untagged", 8).AddComponent<BoxCollider2D> ();
		GameObject hint = Make ("Hint", null, 1, 0);
		TweenAlpha fade = Label (Make ("Label", hint)).AddComponent<TweenAlpha> ();
		fade.enabled = false;
		Trigger (hint).AddComponent<Text_Trigger_Script> ();
		GameObject wave = Make ("Wave", null, 0, -1.5f);
		wave.AddComponent<SpriteRenderer> ();
		wave.AddComponent<Wave_Script> ();

		// The door's name is Next of this level, so in 1-8 it is 2-1 and in 6-8 it is 2.
		GameObject door = Make (Next (level), Make ("End", null), 10, 0);
		Trigger (door).AddComponent<AudioSource> ();
		door.AddComponent<End_Door_Script> ();
		if (level == "1-7") {
			view.obj = boss;
			view.X = 1.5f;
		}
	}

	// "0" leads to "1-1", the last stage of a chapter to the next chapter, and "6-8" to "2", the
	// door back to the menu.
	public static string Next (string level) {
		if (level == "0")
			return "1-1";
		if (level == "6-8")
			return "2";
		// Both numbers are single digits read by position: 2-8 gives chapter 2 and stage 8, so
		// 3-1; 1-3 gives 1-4. The 6-8 check above comes first because this rule would give 7-1.
		int chapter = level [0] - '0', stage = level [2] - '0';
		return stage == 8 ? (chapter + 1) + "-1" : chapter + "-" + (stage + 1);
	}

	static void Menu () {
		GameObject menu = Make ("Menu", null);
		Make ("Start", menu).AddComponent<Title_Button_Script> ();
		GameObject select = Make ("Select", menu);
		select.AddComponent<Title_Button_Script> ();
		GameObject chapters = Make ("SelectC", select, 0, 0, 0, false);
		for (int i = 0; i <= 6; i++) {
			// Only chapter 0 starts shown; chapters 1 to 6 each get eight hidden stage buttons at
			// y -1 to -8, 48 in all, and chapter 0 gets none.
			GameObject chapter = Make (i.ToString (), chapters, i, 0, 0, i == 0);
			chapter.AddComponent<Title_Button_Script> ();
			for (int j = 1; j <= 8 && i > 0; j++)
				Make (j.ToString (), chapter, 0, -j, 0, false).AddComponent<Title_Button_Script> ();
		}
		chapters.AddComponent<SelectC_Script> ();
		chapters.AddComponent<select_button_Script> ();
		GameObject sound = Label (Make ("Sound", menu));
		sound.AddComponent<Title_Button_Script> ();
		sound.AddComponent<Sound_Button_Script> ();
		GameObject thanks = Make ("Thanks", menu);
		thanks.AddComponent<Title_Button_Script> ();
		Make ("ThanksC", thanks, 0, 0, 0, false);
	}

	// A pressure switch, or a one-shot one tagged Trigger2, and the platform it drives.
	static void Switch (string name, string tag, Trigger_On_Script platform, float x) {
		GameObject trigger = Make (name, null, x, 0, 0, true, tag);
		Make ("TriggerBody", Make ("Body", trigger)).AddComponent<SpriteRenderer> ();
		Trigger (trigger).AddComponent<AudioSource> ();
		trigger.AddComponent<Trigger_Script> ().Trigger_On = platform;
	}

	static Trigger_On_Script Platform (string name, string tag, bool shown, float x) {
		GameObject platform = Make (name, null, x, 1, 0, shown, tag);
		// shown sets both activity and alpha, so a hidden platform is inactive and transparent,
		// and its script's Awake waits until it is activated.
		platform.AddComponent<SpriteRenderer> ().color = new Color (1, 1, 1, shown ? 1 : 0);
		platform.AddComponent<BoxCollider2D> ();
		return platform.AddComponent<Trigger_On_Script> ();
	}

	static GameObject Trigger (GameObject go) {
		go.AddComponent<BoxCollider2D> ().isTrigger = true;
		return go;
	}

	static GameObject Label (GameObject go) {
		go.AddComponent<UILabel> ();
		return go;
	}

	/// <summary>
	/// x, y and z are local to the parent: localPosition is set after parenting, since the parent
	/// setter keeps the world position. Scripts added under an inactive parent wait for Awake until
	/// that parent is shown.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged", int layer = 0) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.layer = layer;
		go.SetActive (active);
		if (parent == null)
			Roots.Add (go);
		else
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}
}
