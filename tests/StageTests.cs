/*
 * Stage objects are covered here: spikes, death triggers, doors, switches, stepping blocks, a
 * lift, the camera, the fps readout, hints and scenery, all driven through the shared Play
 * helpers. Most tests load scene "0"; the door test also loads "1-1" and "6-8", and the camera
 * test also loads "1-7". Checks read hierarchy paths, script singletons, PlayerPrefs and the data
 * script's stage map.
 */
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

public class StageTests : Play {

	/// <summary>
	/// Takes a specific player instance, so the dissolve of the player from before a reload can
	/// still be read.
	/// </summary>
	static float Dissolve (Player_Script player) {
		return player.transform.FindChild ("Body").FindChild ("BodyRenderer").GetComponent<_2dxFX_DesintegrationFX> ().Desintegration;
	}

	[Fact]
	public void SpikeKillsAndReloads () {
		Level ("0");
		// Kept so the test can show later that the reload created a different player object.
		Player_Script first = Player;
		// 31 steps after a spike hit, the player is dead, its sound is playing and the dissolve
		// has reached 1.
		Do ("touch game/Player Prick/Spike", "wait 31");
		Assert.False (first.Lived);
		Assert.True (Playing ("game/Player"));
		Assert.Equal (1f, Dissolve (first));
		// 35 more steps later, scene "0" has been loaded again with a new, living player.
		Do ("touch game/Player Prick/Spike", "wait 35");
		Assert.NotSame (first, Player);
		Assert.True (Player.Lived);
		Assert.Equal ("0", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyThePlayerDies () {
		Level ("0");
		Assert.Equal (ColorOf ("Prick"), ColorOf ("Prick/Spike"));
		// Contact through the foot, or any contact by the shadow, with Died_Trigger or Boss must
		// leave the player alive, with its velocity and gravity untouched.
		Player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -1);
		Do ("touch game/Player/Foot Died_Trigger", "touch game/Shadow Died_Trigger", "touch game/Shadow Boss", "wait 1");
		Assert.True (Player.Lived);
		Assert.Equal (-1f, Velocity.y);
		Assert.Equal (1f, Player.GetComponent<Rigidbody2D> ().gravityScale);
		// A hit to the player's body zeroes its vertical speed and its gravity scale.
		Do ("touch game/Player Died_Trigger");
		Assert.False (Player.Lived);
		Assert.Equal (0f, Velocity.y);
		Assert.Equal (0f, Player.GetComponent<Rigidbody2D> ().gravityScale);
		// The scene is reloaded because the player is already dead; Boss contact must kill as
		// well.
		Level ("0");
		Do ("touch game/Player Boss");
		Assert.False (Player.Lived);
	}

	[Fact]
	public void DoorSavesAndLoadsTheNextStage () {
		Level ("1-1");
		Player.LightName = "1-1 light";
		// The shadow and the foot reaching the door do not count; only the player's body does.
		Do ("touch game/Shadow End/1-2", "touch game/Player/Foot End/1-2");
		Assert.True (Player.Lived);
		Assert.Equal (0, Data.StageMap ["1-2"]);
		// Entering marks "1-2" in the stage map, saves it as Current_Stage, stores the light named
		// above, stops the music and plays the door's sound.
		Do ("touch game/Player End/1-2");
		Assert.Equal (1, Data.StageMap ["1-2"]);
		Assert.Equal ("1-2", PlayerPrefs.GetString ("Current_Stage"));
		Assert.True (Data.GetLight ("1-1 light"));
		Assert.False (Playing ("Camera/Main Camera/Audio Source"));
		Assert.True (Playing ("End/1-2"));
		Assert.False (Player.Lived);
		Do ("wait 66");
		Assert.Equal ("1-2", Application.loadedLevelName);
		// A door in scene "6-8" leads to MainScene rather than to another stage.
		Application.LoadLevel ("6-8");
		Do ("wait 2", "touch game/Player End/2", "wait 1");
		Assert.Equal ("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void SwitchHoldsWhileEitherStandsOnIt () {
		Level ("0");
		Color idle = ColorOf ("Trigger/Body/TriggerBody");
		// While either one stands on the switch, its body is red; 31 steps later Trigger_On is
		// fully opaque.
		Do ("touch game/Player Trigger", "touch game/Shadow Trigger", "wait 1");
		Assert.Equal (Color.red, ColorOf ("Trigger/Body/TriggerBody"));
		Assert.True (Playing ("Trigger"));
		Do ("wait 31");
		Assert.Equal (1f, ColorOf ("Trigger_On").a);
		// The switch stays red while the shadow is still on it after the player has left.
		Do ("part game/Player Trigger", "wait 1");
		Assert.Equal (Color.red, ColorOf ("Trigger/Body/TriggerBody"));
		// Once both have left, the colour returns to the captured idle value and Trigger_On is
		// switched off within 32 steps.
		Do ("part game/Shadow Trigger", "wait 32");
		Assert.Equal (idle, ColorOf ("Trigger/Body/TriggerBody"));
		Assert.False (Active ("Trigger_On"));
	}

	[Fact]
	public void OneShotSwitchFiresOnce () {
		Level ("0");
		// The player is placed under Trigger_Off so the test can see that it ends up back under
		// "game" when that object is switched off.
		Player.transform.parent = Find ("Trigger_Off").transform;
		Do ("touch game/Shadow Trigger2", "wait 32");
		Assert.False (Active ("Trigger2"));
		Assert.False (Active ("Trigger_Off"));
		Assert.Same (Find ("game").transform, Player.transform.parent);
	}

	[Fact]
	public void SteppingBlocks () {
		Level ("0");
		// After 61 steps on block 1, block 2 is opaque and block 3 hidden, and only block 1's
		// frame is green.
		Do ("touch game/Player/Foot Blocks/1", "wait 61");
		Assert.Equal (1f, ColorOf ("Blocks/2").a);
		Assert.False (Active ("Blocks/3"));
		Assert.Equal (Color.green, ColorOf ("Blocks/1/Frame/Sprite"));
		Assert.Equal (Color.white, ColorOf ("Blocks/2/Frame/Sprite"));
		Do ("touch game/Player/Foot Blocks/2", "wait 61", "touch game/Player/Foot Blocks/3", "wait 1");
		Assert.True (Active ("Blocks/3"));
		Assert.Equal (Color.green, ColorOf ("Blocks/3/Frame/Sprite"));
		Assert.Equal (Color.white, ColorOf ("Blocks/1/Frame/Sprite"));
		// Stepping back on block 1 hides block 3 again and shows block 2.
		Do ("touch game/Player/Foot Blocks/1", "wait 61");
		Assert.False (Active ("Blocks/3"));
		Assert.True (Active ("Blocks/2"));
		// Standing on block 1 for only 30 steps between two visits to block 3 leaves block 3 shown
		// and fully opaque.
		Do ("touch game/Player/Foot Blocks/3", "wait 61", "touch game/Player/Foot Blocks/1", "wait 30", "touch game/Player/Foot Blocks/3", "wait 61");
		Assert.True (Active ("Blocks/3"));
		Assert.Equal (1f, ColorOf ("Blocks/3").a);
		Assert.Equal (1f, ColorOf ("Blocks/3/Frame/Sprite").a);
	}

	[Fact]
	public void PlatformCarriesThePlayer () {
		Level ("0");
		// Landing on the lift sets the standing state and makes the lift the player's parent, so
		// moving the lift to y 2 carries the player along.
		Do ("touch game/Player/Foot Lift", "wait 1");
		Assert.True (Player.Stand_State);
		Assert.Same (Find ("Lift").transform, Player.transform.parent);
		Do ("move Lift 6 2");
		Assert.Equal (2f, Player.transform.position.y);
		// The path begins with Lift because the player is now that object's child.
		Do ("part Lift/Player/Foot Lift");
		Assert.False (Player.Stand_State);
		Assert.Same (Find ("game").transform, Player.transform.parent);
	}

	[Fact]
	public void CameraFollowsWithinEdgesAndShakes () {
		Level ("0");
		Assert.True (Playing ("Camera/Main Camera/Audio Source"));
		// The camera eases towards the player: partway after 30 steps, close to x 5 after 600.
		Do ("move game/Player 5 0", "wait 30");
		Assert.InRange (Position ("Camera/Main Camera").x, 0.5f, 4.5f);
		Do ("wait 600");
		Assert.InRange (Position ("Camera/Main Camera").x, 4.9f, 5f);
		// Near the lower left edge the expected centre is the edge plus 1.6 × 16/9 horizontally
		// and 1.6 vertically, about (-0.156, -0.4).
		Do ("move game/Player -10 -10", "wait 600");
		Assert.Equal (-3 + 1.6f * 16 / 9, Position ("Camera/Main Camera").x, 3);
		Assert.Equal (-2 + 1.6f, Position ("Camera/Main Camera").y, 3);
		// A spike hit starts a camera shake that is over within 21 steps.
		Do ("touch game/Player Prick/Spike", "wait 1");
		Assert.True (Camera_Script._instance.isShake);
		Do ("wait 20");
		Assert.False (Camera_Script._instance.isShake);
		// In scene "1-7" the camera starts 1.5 to the right of the Boss.
		Level ("1-7");
		Assert.Equal (Position ("Boss").x + 1.5f, Position ("Camera/Main Camera").x);
		Fresh ();
		Assert.False (Playing ("Camera/Main Camera/Audio Source"));
	}

	[Fact]
	public void FpsReadout () {
		Level ("0");
		// A real-time pause of over a second with almost no frames gives a readout of 0 to 2 in
		// red.
		Thread.Sleep (1100);
		Do ("wait 1");
		Assert.Matches ("^fps: [0-2]$", GUI.text);
		Assert.Equal (Color.red, GUI.textColor);
		// Stepping without pause for another 1.1 seconds raises the count enough to turn the
		// readout green.
		Stopwatch clock = Stopwatch.StartNew ();
		while (clock.ElapsedMilliseconds < 1100)
			Do ("wait 1");
		Assert.Equal (Color.green, GUI.textColor);
	}

	[Fact]
	public void HintFadesIn () {
		Level ("0");
		UILabel label = Find ("Hint/Label").GetComponent<UILabel> ();
		Assert.Equal (0f, label.alpha);
		// The shadow reaching the hint fades the label in: about half after 30 steps, full after
		// 70.
		Do ("touch game/Shadow Hint", "wait 30");
		Assert.InRange (label.alpha, 0.45f, 0.55f);
		Do ("wait 40");
		Assert.Equal (1f, label.alpha);
	}

	[Fact]
	public void Scenery () {
		Level ("0");
		// Traced: (-1.5 × -7.9 + 18.2) / 255 = 30.05 / 255 ≈ 0.1178.
		Assert.Equal ((-1.5f * -7.9f + 18.2f) / 255, ColorOf ("Wave").a, 4);
		Vector3 camera = Position ("Camera/Main Camera");
		Assert.Equal (new Vector3 (camera.x, camera.y, 99), Position ("Title"));
		Fresh ();
		// Moving SelectC to (3, 2) leaves it at (0, 2, 0), so only the vertical part of the move
		// is kept.
		Do ("click Menu/Select", "move Menu/Select/SelectC 3 2", "wait 1");
		Assert.Equal (new Vector3 (0, 2, 0), Position ("Menu/Select/SelectC"));
	}
}
