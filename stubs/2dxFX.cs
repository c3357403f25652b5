// A stand-in for the 2dxFX dissolve effect: it holds the amount, 0 whole to 1 gone; the shader that
// draws it is the renderer's.
using UnityEngine;

public class _2dxFX_DesintegrationFX : MonoBehaviour {
	public float Desintegration;
}
