using UnityEngine;
using System.Collections;

public class ChooseScript : MonoBehaviour {

	public Animator Ani;
	// Use this for initialization
	void Start () {
		Ani=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Choose()
	{
		// Removes the nearest TweenPosition on this object or a parent, so it stops moving it.
		Destroy(GetComponentInParent<TweenPosition>());
		Ani.SetBool("Choose",true);
		StartCoroutine("ReturnChoose");
	}

	IEnumerator ReturnChoose()
	{
		// Choose stays set for one second, then clears.
		yield return new WaitForSeconds(1f);
		Ani.SetBool("Choose",false);
	}
}
