/*
 * Drives the main camera each frame. It feeds keyboard input to the player, follows the player
 * with smoothing, and jitters the view while a shake is active. It then clamps the view inside the
 * Left, Right and Down marker objects that are its siblings. In scene 1-7 the follow and clamp are
 * replaced by tracking obj at a fixed horizontal offset. Player_Script sets isShake on death and
 * clear, and Shake clears it when its timer runs out. It also counts frames per second over
 * one-second windows and draws the figure in OnGUI.
 */
using UnityEngine;
using DG.Tweening;

public class Camera_Script : MonoBehaviour {

	public static Camera_Script _instance = null;

	public bool isShake;
	float shakeDelta = 0.02f;
	public float ShakeTime = 0.06f;
	public float TotalTime = 0.3f;

	public bool Light;
	public bool GetLight;
	public GameObject obj;
	public float X;
	// Use this for initialization
	void Awake () {
		_instance = this;
		Application.targetFrameRate = 60;
	}
	void Start () {
		if (transform.FindChild ("Audio Source").GetComponent<AudioSource> ().clip != null)
			transform.FindChild ("Audio Source").GetComponent<AudioSource> ().Play ();

	}


	/// <summary>
	/// While isShake is set, TotalTime counts down the whole shake (0.3 s) and ShakeTime counts
	/// down the current burst (0.06 s). Each frame inside a burst offsets x and y by a value in
	/// [-0.02, 0.08). The frame a burst ends skips the offset and restarts the burst. Both timers
	/// are restored, so the next shake runs the same way.
	/// </summary>
	public void Shake() {
		if (isShake) {
			TotalTime -= Time.deltaTime;
			if (TotalTime < 0) {
				isShake = false;
				TotalTime = 0.3f;
			}
			    
			if (ShakeTime > 0) {
				ShakeTime -= Time.deltaTime;
				if (ShakeTime <= 0) {
					ShakeTime = 0.06f;
				} else {
					transform.position = new Vector3 (-shakeDelta + 0.1f * Random.value + transform.position.x, -shakeDelta + 0.1f * Random.value + transform.position.y, transform.position.z);
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		UpdateTick ();
		if (Application.loadedLevelName == "1-7") {
			NPC ();
		} else {
			Key ();
			CameraFollow ();
			Shake ();
			CameraEdge ();
		}
	}

	void NPC() {
		Key ();
		Shake ();
		if (obj != null && X != 0)
			transform.position = new Vector3 (obj.transform.position.x + X, transform.position.y, transform.position.z);

	}

	void CameraFollow(){
		float x = Player_Script._instance.transform.position.x;
		float y = Player_Script._instance.transform.position.y;

		if (x < -0.58f)
			x = -0.58f;
		Vector3 pos = new Vector3 (x, y, transform.position.z);
		
		// With deltaTime near 1/60 the factor is 0.05, so the camera closes about 5% of the
		// remaining gap each frame.
		transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * 3f);

	}

	void CameraEdge()
	{
		GameObject left = transform.parent.FindChild ("Left").gameObject;
		GameObject right = transform.parent.FindChild ("Right").gameObject;
		GameObject down = transform.parent.FindChild ("Down").gameObject;
		// Half the visible width is orthographicSize * aspect. With size 5 and aspect 1.6 that is
		// 8, so a camera at x -5 against a Left marker at -10 has l = -13 and is pushed to x -2.
		float l = transform.position.x - GetComponent<Camera> ().orthographicSize * GetComponent<Camera> ().aspect;
		float r = transform.position.x + GetComponent<Camera> ().orthographicSize * GetComponent<Camera> ().aspect;
		float d = transform.position.y - GetComponent<Camera> ().orthographicSize;
		if (l < left.transform.position.x)
			transform.position = new Vector3 (left.transform.position.x + GetComponent<Camera> ().orthographicSize * GetComponent<Camera> ().aspect, transform.position.y, transform.position.z);
		
		if (r > right.transform.position.x)
			transform.position = new Vector3 (right.transform.position.x - GetComponent<Camera> ().orthographicSize * GetComponent<Camera> ().aspect, transform.position.y, transform.position.z);

		if (d < down.transform.position.y)
			transform.position = new Vector3 (transform.position.x, down.transform.position.y + GetComponent<Camera> ().orthographicSize, transform.position.z);
		
	}

	void Key(){
		// Movement is set on key down and kept until no key at all is held, when No_Move clears
		// both directions.
		if(!Input.anyKey){
			Player_Script._instance.No_Move ();
		}

		if (Input.GetKeyDown (KeyCode.A)) {
			Player_Script._instance.Set_Left ();
		}
		if (Input.GetKeyDown (KeyCode.D)) {
			Player_Script._instance.Set_Right ();
		}
		if (Input.GetKeyDown (KeyCode.K)) {
			Player_Script._instance.Set_Jump ();
		}

		if (Input.GetKeyDown (KeyCode.L)) {
			Player_Script._instance.Emit_Shadow ();
		}
			
	}


	public static long TickToMilliSec(long tick)
	{
		// DateTime ticks are 100 ns, so 10,000 ticks make one millisecond.
		return tick / 10000;           
	}

	void OnGUI()
	{
		DrawFps ();
	}

	void DrawFps() {
		if (mLastFps > 50) {
			GUI.color = new Color (0, 1, 0);
	          
		} else if (mLastFps > 40) {
			GUI.color = new Color (1, 1, 0);

		} else {
			GUI.color = new Color (1, 0, 0);
		}

		GUI.Label (new Rect (50, 32, 64, 24), "fps: " + mLastFps); 
	}

	void UpdateTick()
	{
		mFrameCount++;
		long nowMilliSec = TickToMilliSec (System.DateTime.Now.Ticks);
		if (mLastFrameTime == 0) {
			mLastFrameTime = nowMilliSec;
		}

		// Example: 62 frames over 1016 ms gives 62 / 1.016 ≈ 61.02, which the cast truncates to
		// 61.
		if ( nowMilliSec - mLastFrameTime >= 1000) {
			mLastFps = (long)(mFrameCount / ((nowMilliSec - mLastFrameTime) / 1000f)); 
			mFrameCount = 0;
			mLastFrameTime = nowMilliSec;
		}
	}

	long mFrameCount;
	long mLastFrameTime;
	/// <summary>
	/// Static, so the last figure outlives this camera instance and is still drawn after a scene
	/// reload until the next window completes.
	/// </summary>
	static long mLastFps;
}
