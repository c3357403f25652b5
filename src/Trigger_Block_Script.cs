using UnityEngine;
using DG.Tweening;

public class Trigger_Block_Script : MonoBehaviour {

	int max, shown;
	// Use this for initialization
	void Start () {
		max = transform.childCount;
		shown = max;


	}
	/// <summary>
	/// Shows children 0..m and fades out the rest. If m equals the child count, all are shown; for
	/// example, with 5 children m=2 shows 0–2 and hides 3–4.
	/// </summary>
	public void SetActive(int m)
	{
		int n;
		if(m==max){n=max;}
		else{n=m+1;}
		for(int i=0;i!=n;i++)
		{
			// Only inactive children and those still fading out (past the last call's count) fade in
			// and play sound, so calling again with the same m does nothing.
			if(!transform.GetChild(i).gameObject.activeSelf || i>=shown){
			transform.GetChild(i).gameObject.SetActive(true);
				transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOKill();
				transform.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().DOKill();

				transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOFade(1,1);
				transform.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().DOFade(1,1);
				transform.GetChild(i).gameObject.GetComponent<AudioSource>().Play();
			}

		
		}
		for(int i=n;i<max;i++)
		{
			if(transform.GetChild(i).gameObject.activeSelf)
			{DoFadeOutTween(i);}
		}
		shown = n;
		
	}

	public void SetRed(int m)
	{
		for(int i=0;i!=max;i++)
		{
			transform.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color=Color.white;
		}
		// m is 1-based: m=1 marks child 0 green. m must be between 1 and the child count.
		transform.GetChild(m-1).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color=Color.green;
	}
	
	void DoFadeOutTween(int m)
	{
		// The object is deactivated only after its 1 s fade ends.
		transform.GetChild(m).GetComponent<SpriteRenderer>().DOFade(0,1).OnComplete(() => {
			this.transform.GetChild(m).gameObject.SetActive(false);});
		transform.GetChild(m).gameObject.GetComponent<AudioSource>().Play();
		transform.GetChild(m).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().DOFade(0,1);
	}


	// Update is called once per frame
	void Update () {
	}
}
