/*
 * Player movement and the shadow mechanic in scene "0" are exercised by feeding keys, button
 * clicks, contacts and waits through Do, then checking velocities, positions, colours and active
 * states. Every test starts from Level, so each begins with cleared preferences and a freshly
 * loaded scene. The expected numbers are exact results of the game scripts after the stated wait
 * counts.
 */
using UnityEngine;
using Xunit;

public class PlayTests : Play {

	/// <summary>
	/// Reads the shadow script's static instance on every access, so it follows whichever scene
	/// Level has just loaded.
	/// </summary>
	static bool Survives { get { return Shadow_Script._instance.isSurvive (); } }

	[Fact]
	public void Controls () {
		Level ("0");
		Do ("press D", "wait 2");
		Assert.Equal (0.75f, Velocity.x);
		Do ("release", "wait 2");
		Assert.Equal (0f, Velocity.x);
		Do ("press A", "wait 2");
		Assert.Equal (-0.75f, Velocity.x);
		// Pressing K before the foot has touched Ground must not lift the player, hence the zero
		// vertical speed.
		Do ("release", "press K", "wait 2");
		Assert.Equal (0f, Velocity.y);
		// Only once the foot reports contact with Ground does K give the jump speed of 3, along
		// with the foot's sound and its hit particles.
		Do ("release", "touch game/Player/Foot Ground", "wait 1", "press K", "wait 2");
		Assert.Equal (3f, Velocity.y);
		Assert.True (Playing ("game/Player/Foot"));
		Assert.True (Find ("game/Player/Foot/CFXM_Hit_C White").GetComponent<ParticleSystem> ().isPlaying);
	}

	[Fact]
	public void ButtonsLastAStepAndFallIsCapped () {
		Level ("0");
		Do ("click UI/Right_Button", "wait 1");
		Assert.Equal (0.75f, Velocity.x);
		// A button click moves the player for a single step and then stops, with no release
		// needed.
		Do ("wait 1");
		Assert.Equal (0f, Velocity.x);
		Do ("click UI/Left_Button", "wait 1");
		Assert.Equal (-0.75f, Velocity.x);
		Do ("touch game/Player/Foot Ground", "wait 1", "click UI/Up_Button", "wait 1");
		Assert.Equal (3f, Velocity.y);
		// A fall faster than -2 is clamped back to -2 within one step.
		Player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -4);
		Do ("wait 1");
		Assert.Equal (-2f, Velocity.y);
		Do ("click UI/Shadow_Button");
		Assert.True (Survives);
	}

	[Fact]
	public void RunShadowReplaysBlinksAndReturns () {
		Level ("0");
		// After running right and pressing L, the shadow has travelled to about x 0.6 by step 76.
		Do ("touch game/Player/Foot Ground", "press D", "wait 2", "press L", "wait 76");
		Assert.InRange (Position ("game/Shadow").x, 0.55f, 0.65f);
		Assert.True (Active ("UI/Shadow_Button/Shadow_On"));
		// Near its end the shadow is still alive but its body alpha is 0; ten steps later it is
		// gone and sits at the player's x.
		Do ("wait 65");
		Assert.True (Survives);
		Assert.Equal (0f, ColorOf ("game/Shadow/Body/BodyRenderer").a);
		Do ("wait 10");
		Assert.False (Survives);
		Assert.Equal (Position ("game/Player").x, Position ("game/Shadow").x);
		Do ("wait 1");
		Assert.False (Active ("UI/Shadow_Button/Shadow_On"));
	}

	[Fact]
	public void ShadowKindFollowsMotionAndWallEndsIt () {
		Level ("0");
		// A shadow started during a jump follows the vertical motion, about 0.1 up after 30 steps.
		Do ("touch game/Player/Foot Ground", "wait 1", "press K", "wait 2", "release", "press L", "wait 30");
		Assert.InRange (Position ("game/Shadow").y, 0.08f, 0.12f);
		// Touching a Wall ends the shadow at once and puts it back at the player's height.
		Do ("touch game/Shadow Wall");
		Assert.False (Survives);
		Assert.Equal (Position ("game/Player").y, Position ("game/Shadow").y);
		Do ("release", "part game/Player/Foot Ground");
		Player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		// Started while off the ground, this shadow stays at x 0, still lasts past 150 steps, and
		// is gone by step 302.
		Do ("press D", "wait 2", "press L", "wait 150");
		Assert.True (Survives);
		Assert.Equal (0f, Position ("game/Shadow").x);
		Do ("wait 152");
		Assert.False (Survives);
	}

	[Fact]
	public void SwapPutsThePlayerOnTheShadow () {
		Level ("0");
		// A second L press after the player has moved swaps the two, playing the shadow's sound
		// and starting the player's dissolve.
		Do ("press L", "wait 2", "release", "move game/Player 2 1", "press L", "wait 1");
		Assert.True (Playing ("game/Shadow"));
		_2dxFX_DesintegrationFX fx = Find ("game/Player/Body/BodyRenderer").GetComponent<_2dxFX_DesintegrationFX> ();
		Assert.InRange (fx.Desintegration, 0.01f, 0.2f);
		Do ("wait 20");
		// After 20 steps the player stands where the shadow was and is held still; after 20 more
		// the dissolve is back to 0.
		Assert.Equal (new Vector3 (0, 0, -9), Player.transform.position);
		Assert.False (Survives);
		Assert.True (Player.Stop);
		Do ("wait 20");
		Assert.Equal (0f, fx.Desintegration);
	}

	[Fact]
	public void PauseStopsTimeUntilResume () {
		Level ("0");
		// The pause button sets the time scale to 0 and shows the Sound, Resume and Return
		// entries.
		Do ("click UI/Restart_Button");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Active ("UI/Restart_Button/Sound") && Active ("UI/Restart_Button/Resume") && Active ("UI/Restart_Button/Return"));
		// Direction buttons are ignored while paused, and the body scale is captured to show that
		// its animation is frozen.
		Do ("click UI/Right_Button");
		Assert.False (Player.Right_State);
		Vector3 scale = Find ("game/Player/Body").transform.localScale;
		Do ("wait 5");
		Assert.Equal (scale, Find ("game/Player/Body").transform.localScale);
		Do ("click UI/Restart_Button/Resume", "wait 5");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Active ("UI/Restart_Button/Resume"));
		Assert.NotEqual (scale, Find ("game/Player/Body").transform.localScale);
		// Return from the pause menu loads MainScene.
		Do ("click UI/Restart_Button", "click UI/Restart_Button/Return", "wait 1");
		Assert.Equal ("MainScene", Application.loadedLevelName);
	}
}
