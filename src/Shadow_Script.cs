/*
 * Drives a shadow copy of the player that replays a run, jump or stay move and then returns to the
 * player. The BoxCollider2D size doubles as a live flag: SetSize1 makes it 1x1 before a move,
 * isSurvive reads it, and SetSize0 collapses it and parks the shadow on the player. While a move
 * is live, each move method calls Player_Script.ChangeTween instead; otherwise it starts a blink
 * sequence and a move tween whose completion calls SetSize0.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class Shadow_Script : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so other scripts should read it only after this object has awoken.
	/// </summary>
	static public Shadow_Script _instance;
	private float DeltaX=0;
	
	private float DeltaY=0;
	
	private float DeltaT=0;
	
	public Tween ColorTween;
	public Tween tween;


	public Sequence sequence;

	void Awake () {
		_instance = this; 

	}
	

	void Start () {


			// A run covers 1.2 units sideways and a jump 0.5 units up, each over 2.5 seconds.
			DeltaX=1.2f; DeltaY=0.5f; DeltaT=2.5f;



			// Starting collapsed makes isSurvive false, so the first move request is accepted.
			SetSize0 ();
		
		// Endless yoyo pulse, separate from the per-move tweens that OnTriggerEnter2D completes.
		transform.DOScale (0.12f, 0.35f).SetLoops (-1, LoopType.Yoyo);
		transform.position = new Vector3(Player_Script._instance.transform.position.x,Player_Script._instance.transform.position.y,-8.5f);

		GameObject go = transform.FindChild ("Body").gameObject;
		go.transform.DOScaleY (1.2f, 0.25f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
		go.transform.DOLocalRotate (new Vector3(0,0,-2), 0.35f).SetLoops (-1, LoopType.Yoyo);
	}
	

	void Update () {

	}
	
	public void Run_Shadow ()
	{
		
		// A live shadow blocks a new move, and the player script is asked to react instead.
		if (isSurvive ()) {
			Player_Script._instance.ChangeTween ();
			return; }


		
		SetSize1 ();
		transform.position = new Vector3(Player_Script._instance.transform.position.x,Player_Script._instance.transform.position.y,-8.5f);
		transform.FindChild ("Body").GetComponent<AudioSource> ().Play ();
		transform.FindChild ("Body").FindChild ("BodyRenderer").GetComponent<SpriteRenderer> ().color = new Color (0.09803922f, 0.09803922f, 0.09803922f, 1);
		sequence = DOTween.Sequence ();
		// Wait 2 s, then three 0.1 s alpha loops (1 to 0, 0 to 1, 1 to 0). The body ends
		// transparent at 2.3 s, just before the 2.5 s move ends.
		sequence.AppendInterval (2f);
		sequence.Append (transform.FindChild ("Body").FindChild ("BodyRenderer").GetComponent<SpriteRenderer> ().DOColor (new Color (0.09803922f, 0.09803922f, 0.09803922f, 0), 0.1f).SetLoops (3, LoopType.Yoyo)); 
		// If neither side flag is set, no move tween starts. The collider then stays 1x1 until a
		// layer 8 contact resets it.
		if (Player_Script._instance.Right_State) 
		{
			tween = transform.DOLocalMoveX(transform.position.x+DeltaX,DeltaT).SetEase (Ease.Linear).OnComplete(() =>{
				SetSize0 ();
			});

		}
		else if (Player_Script._instance.Left_State)
		{

			tween = transform.DOLocalMoveX(transform.position.x-DeltaX,DeltaT).SetEase (Ease.Linear).OnComplete((delegate ()
			{
				transform.position = new Vector3(Player_Script._instance.transform.position.x,Player_Script._instance.transform.position.y,-8.5f);
				SetSize0 ();

			}));
		}
	}

	public void Jump_Shadow ()
	{
		
		if (isSurvive ()) {
			Player_Script._instance.ChangeTween ();
			return; }
		SetSize1 ();
		transform.position = new Vector3(Player_Script._instance.transform.position.x,Player_Script._instance.transform.position.y,-8.5f);
		transform.FindChild ("Body").GetComponent<AudioSource> ().Play ();
		transform.FindChild ("Body").FindChild ("BodyRenderer").GetComponent<SpriteRenderer> ().color = new Color (0.09803922f, 0.09803922f, 0.09803922f, 1);
		sequence = DOTween.Sequence ();
		sequence.AppendInterval (2f);
		sequence.Append (transform.FindChild ("Body").FindChild ("BodyRenderer").GetComponent<SpriteRenderer> ().DOColor (new Color (0.09803922f, 0.09803922f, 0.09803922f, 0), 0.1f).SetLoops (3, LoopType.Yoyo)); 
		tween = transform.DOLocalMoveY (transform.position.y + DeltaY, DeltaT).SetEase (Ease.Linear).OnComplete((delegate ()
		{
			transform.position = new Vector3(Player_Script._instance.transform.position.x,Player_Script._instance.transform.position.y,-8.5f);

			SetSize0 ();
		}));
	}
	
	
	
	public void Stay_Shadow ()
	{
		
		if (isSurvive ()) {
			Player_Script._instance.ChangeTween ();
			return; }

		SetSize1 ();
		transform.position = new Vector3(Player_Script._instance.transform.position.x,Player_Script._instance.transform.position.y,-8.5f);
		transform.FindChild ("Body").GetComponent<AudioSource> ().Play ();
		transform.FindChild ("Body").FindChild ("BodyRenderer").GetComponent<SpriteRenderer> ().color = new Color (0.09803922f, 0.09803922f, 0.09803922f, 1);
		sequence = DOTween.Sequence();
		// Stay holds longer. The tween targets the current x over DeltaT*2 = 5 s, so the shadow
		// stands still while the blink runs from 4.5 s to 4.8 s.
		sequence.AppendInterval (4.5f);
		sequence.Append (transform.FindChild ("Body").FindChild ("BodyRenderer").GetComponent<SpriteRenderer> ().DOColor (new Color (0.09803922f, 0.09803922f, 0.09803922f, 0), 0.1f).SetLoops (3, LoopType.Yoyo)); 
		tween = transform.DOLocalMoveX (transform.position.x , DeltaT*2).SetEase (Ease.Linear).OnComplete((delegate ()
		                                                                                                              {
			transform.position = new Vector3(Player_Script._instance.transform.position.x,Player_Script._instance.transform.position.y,-8.5f);
			
			SetSize0 ();
		}));
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Layer 8 contact cuts a move short. Complete jumps each tween to its end, which also runs
		// the move tween's OnComplete.
		if (other.gameObject.layer == 8) {
			SetSize0(); 

			ColorTween.Complete();
			tween.Complete();
			sequence.Complete();}
	}
	
	
	public void SetSize0()
	{
		// A zero size stops the collider from touching anything and marks the shadow idle for
		// isSurvive.
		GetComponent<BoxCollider2D>().size = new Vector2(0,0);
		transform.position = new Vector3(Player_Script._instance.transform.position.x,Player_Script._instance.transform.position.y,-8.5f);
	}
	
	public void SetSize1()
	{
		GetComponent<BoxCollider2D>().size = new Vector2(1,1);
	}
	
	public bool isSurvive()
	{
		// The exact compare holds because SetSize0 and SetSize1 only set 0 or 1.
		if (GetComponent<BoxCollider2D>().size.x==1) {return true;}
		else return false;
	}

	public void Change_Sound()
	{
		GetComponent<AudioSource> ().Play ();
	}

}
