// A small stand-in for the two NGUI widgets that the scripts in src/ call: a label, whose drawing is
// the renderer's, and the tween that fades a label's alpha.
using UnityEngine;

public class UILabel : Component {
	public string text;
	public float alpha = 1;
}

// Once enabled, moves its object's label alpha from `from` to `to` over duration, then disables
// itself.
public class TweenAlpha : MonoBehaviour {
	public float from;
	public float to = 1;
	public float duration = 1;
	float elapsed;

	void Update () {
		elapsed += Time.deltaTime;
		GetComponent<UILabel> ().alpha = from + (to - from) * System.Math.Min (elapsed / duration, 1);
		if (elapsed >= duration)
			enabled = false;
	}
}
