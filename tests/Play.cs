/*
 * Fresh wipes saved preferences, sets each named stage key to 1 and starts the host, and Level
 * builds on it by loading one scene and letting two wait steps pass. Do sends typed command lines
 * to that host and fails the test on any reply that begins with "no " or "usage". The remaining
 * members read scene objects by hierarchy path, or read the scripts' static instances.
 */
using UnityEngine;
using Xunit;

// The scripts keep static singletons, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the game through the same host and typed commands as the start.
public abstract class Play {

	protected const string Chapters = "Menu/Select/SelectC/";

	protected static void Fresh (params string[] unlocked) {
		PlayerPrefs.DeleteAll ();
		foreach (string stage in unlocked)
			PlayerPrefs.SetInt (stage, 1);
		Host.Start ();
	}

	protected static void Level (string name) {
		Fresh ();
		Application.LoadLevel (name);
		Do ("wait 2");
	}

	protected static void Do (params string[] lines) {
		foreach (string line in lines) {
			string said = Host.Do (line);
			// The reply is passed as the assertion message, so a rejected command shows the host's
			// own text in the test failure.
			Assert.False (said.StartsWith ("no ") || said.StartsWith ("usage"), said);
		}
	}

	protected static GameObject Find (string path) { return Host.Find (path); }
	protected static bool Active (string path) { return Find (path).activeInHierarchy; }
	protected static Color ColorOf (string path) { return Find (path).GetComponent<SpriteRenderer> ().color; }
	protected static bool Playing (string path) { return Find (path).GetComponent<AudioSource> ().isPlaying; }
	protected static Player_Script Player { get { return Player_Script._instance; } }
	protected static Vector2 Velocity { get { return Player.GetComponent<Rigidbody2D> ().velocity; } }
	protected static Data_Script Data { get { return Data_Script._instance; } }
	protected static Vector3 Position (string path) { return Find (path).transform.position; }
}
