/*
 * Holds the single player's movement flags and turns them into Rigidbody2D velocity each physics
 * step; buttons, keys and the foot trigger only set those flags. Set_Jump needs Stand_State from
 * the foot trigger and queues a jump that State_Check applies once. The shadow hand-off, death and
 * level clear each run a dissolve tween on the body renderer and finish in a callback. That
 * callback teleports the player to the shadow, reloads the current scene, or loads the named scene
 * after saving progress.
 */
using UnityEngine;
using DG.Tweening;

public class Player_Script : MonoBehaviour {


	public static Player_Script _instance;

	public bool Right_State,Left_State,Stand_State,Jump_State;
	public bool Lived;
	public float SpeedX,SpeedY;

	public bool Stop;
	public GameObject parentG;
	public GameObject game;
	public string LightName;
	// Use this for initialization
	void Awake () {
		Lived = true;
		_instance = this;

		SpeedX = 0.75f;
		SpeedY = 3;

		Stop = false;
		// game is the initial parent; the foot trigger reparents the player to layer 11 objects
		// and back to this one.
		game = transform.parent.gameObject;
	}
	void Start () {
		// Time.timeScale is global and persists across scene loads, so a scene left while paused
		// runs again here.
		Time.timeScale = 1;
		GameObject body = transform.FindChild ("Body").gameObject;
		body.transform.DOScaleY (1.2f,0.25f).SetEase (Ease.Linear).SetLoops (-1,LoopType.Yoyo);
		body.transform.DOLocalRotate (new Vector3 (0, 0, -1), 0.35f).SetLoops (-1, LoopType.Yoyo);
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Data_Script._instance.Sound == 0) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}
		
			

	}

	void FixedUpdate() {
		State_Check ();
		maxSpeedY ();
	}

	public void Set_Right(){
		Right_State = true;
		Left_State = false;
		// Clearing Jump_State drops a jump queued since the last physics step.
		Jump_State = false;
	}
	public void Set_Left(){
		Right_State = false;
		Left_State = true;
		Jump_State = false;
	}
	public void Set_Stand(){
		Stand_State = true;
	}
	public void No_Move(){
		Right_State = false;
		Left_State = false;

	}

	public void Set_Jump(){
		if (Jump_State)
			return;
		
		if (Stand_State) {

			Jump_State = true;
			Stand_State = false;
			transform.FindChild("Foot").FindChild("CFXM_Hit_C White").GetComponent<ParticleSystem> ().Play ();
			transform.FindChild("Foot").GetComponent<AudioSource> ().Play ();
		}
	}

	public void Emit_Shadow(){
		

		// Rising faster than 0.05 picks the jump shadow. Moving while standing picks the run
		// shadow. Moving in the air or standing still picks the stay shadow.
		if (GetComponent<Rigidbody2D>().velocity.y > 0.05f) {
			Shadow_Script._instance.Jump_Shadow ();
		} else if (Right_State || Left_State) {
			if (Stand_State) {
				Shadow_Script._instance.Run_Shadow ();
			} else {
				Shadow_Script._instance.Stay_Shadow ();
			}
		} else {
			Shadow_Script._instance.Stay_Shadow ();
		}
			

	}



	public void State_Check(){
		if (Right_State) {
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (SpeedX, GetComponent<Rigidbody2D> ().velocity.y);
		} else if (Left_State) {
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (-SpeedX, GetComponent<Rigidbody2D> ().velocity.y);
		} else {
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, GetComponent<Rigidbody2D> ().velocity.y);
		}

		// The jump is one-shot: vy is set to SpeedY (3) once and the flag cleared, so gravity
		// takes over from the next step.
		if (Jump_State) {
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, SpeedY);
			Jump_State = false;
		}
			
	}


	public void ChangeTween(){
		Shadow_Script._instance.Change_Sound ();
		GameObject body = transform.FindChild ("Body").FindChild ("BodyRenderer").gameObject;
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		// A zero-size collider keeps the dissolving player from touching anything; the callback
		// restores it to 1 x 1 after the teleport.
		GetComponent<BoxCollider2D> ().size = new Vector2 (0, 0);
		DOTween.To (()=>(body.GetComponent<_2dxFX_DesintegrationFX>().Desintegration), x=>(body.GetComponent<_2dxFX_DesintegrationFX>().Desintegration = x), 1, 0.3f).OnComplete (() => {
			transform.position = new Vector3(Shadow_Script._instance.transform.position.x,Shadow_Script._instance.transform.position.y,-9);
			Shadow_Script._instance.SetSize0();
			GetComponent<BoxCollider2D> ().size = new Vector2 (1, 1);
			_instance.Stand_State = false;
			DOTween.To (()=>(body.GetComponent<_2dxFX_DesintegrationFX>().Desintegration), x=>(body.GetComponent<_2dxFX_DesintegrationFX>().Desintegration = x), 0, 0.3f);
			Shadow_Script._instance.tween.Complete ();
			Shadow_Script._instance.ColorTween.Complete ();
			Shadow_Script._instance.sequence.Complete ();
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			// Stop stays true until the foot trigger touches ground again and resets it.
			Stop = true;
		});
	}

	public void Died(){
		// Lived ensures only the first call plays the sound and schedules the reload of the
		// current scene one second later.
		if (Lived) {
			GetComponent<AudioSource> ().Play ();
			GameObject body = transform.FindChild ("Body").FindChild ("BodyRenderer").gameObject;
			DOTween.To (()=>( body.GetComponent<_2dxFX_DesintegrationFX>().Desintegration), x=>(body.GetComponent<_2dxFX_DesintegrationFX>().Desintegration = x), 1, 0.5f);
			Camera_Script._instance.isShake = true;
			Lived = false;
			Sequence sequence = DOTween.Sequence ();
			sequence.AppendInterval (1).AppendCallback (() => {
				Application.LoadLevel(Application.loadedLevelName);
			});
			
		}
	}

	public void Clear(string name){
		if(LightName != string.Empty)
			SaveLight (LightName);
		Data_Script._instance.Save (name);

		Camera_Script._instance.transform.FindChild ("Audio Source").GetComponent<AudioSource> ().Stop ();
		End_Door_Script._instance.GetComponent<AudioSource> ().Play ();
		GameObject body = transform.FindChild ("Body").FindChild ("BodyRenderer").gameObject;
		DOTween.To (()=>( body.GetComponent<_2dxFX_DesintegrationFX>().Desintegration), x=>(body.GetComponent<_2dxFX_DesintegrationFX>().Desintegration = x), 1, 0.5f);
		Camera_Script._instance.isShake = true;
		// Clearing Lived keeps Died from firing during the second before the next scene loads.
		Lived = false;
		Sequence sequence = DOTween.Sequence ();
		sequence.AppendInterval (1).AppendCallback (() => {
			Application.LoadLevel(name);
		});
	}

	public void SaveLight(string m){
		// Writes the same PlayerPrefs key that Data_Script.GetLight reads.
		PlayerPrefs.SetInt (m, 1);
	}

	public void maxSpeedY(){
		// Falling faster than SpeedY (3) resets vertical speed to -2, since 3 / 3 * 2 = 2.
		if(GetComponent<Rigidbody2D>().velocity.y < -SpeedY){
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,-SpeedY / 3 * 2);
		}
	}
}
