/*
 * Steps a bird's Animator through a four-state chain each time a random timer runs out. BIRD holds
 * the current state and LAST_STATIC the one before it, so the bird usually keeps going the same
 * way, with a random chance to turn back. Turning back plays the clip backwards at speed -1 and
 * turns the bird 180 degrees around Y.
 */
using UnityEngine;

public class BirdController1 : MonoBehaviour
{
	
	public enum BirdStatic
	{
		BirdAni0,
		BirdAni1,
		BirdAni2,
		BirdAni3
	}

	Animator BirdAnimator;
	/// <summary>
	/// The first switch comes after 1.5 seconds; after that each wait is drawn between
	/// minTimeSwitch and 1.5.
	/// </summary>
	float TimeSwich=1.5f;
	float TimeCount;
	public AnimationClip BirdAni2;
	public BirdStatic BIRD;
	public BirdStatic LAST_STATIC;
	public float minTimeSwitch = 0.5f; // randomize time switch animation

	// Use this for initialization
	void Start ()
	{
		BirdAnimator=GetComponent<Animator>();
		BIRD=BirdStatic.BirdAni0;
	}
	

	// Update is called once per frame
	void Update ()
	{
		TimeCount+=Time.deltaTime;

		switch(BIRD)
		{
			case BirdStatic.BirdAni0:
			if(TimeCount>TimeSwich)
				{
				TimeSwich=Random.Range(minTimeSwitch, 1.5f);
				TimeCount=0;
				// Coming back from BirdAni1 means the bird was playing in reverse, so speed and
				// facing are set forward again.
				if(LAST_STATIC==BirdStatic.BirdAni1)
				{
				BirdAnimator.speed=1;
				BirdAnimator.Play("BirdAni",-1);
				transform.localEulerAngles=new Vector3(0,0,0);
				}
				else
				{
				BirdAnimator.Play("BirdAni");
				}
				BIRD=BirdStatic.BirdAni1;
				LAST_STATIC=BirdStatic.BirdAni0;
				}
			break;

			case BirdStatic.BirdAni1:
			if(TimeCount>TimeSwich)
				{
				TimeSwich=Random.Range(minTimeSwitch, 1.5f);
				TimeCount=0;
					if(LAST_STATIC==BirdStatic.BirdAni0)
					{
						// The integer Random.Range(0,3) gives 0, 1 or 2, so there is a two in
						// three chance to go on to BirdAni2 and a one in three chance to turn back
						// to BirdAni0.
						if(Random.Range(0,3)!=0)
						{
							BirdAnimator.Play("BirdAni2",-1);
							BIRD=BirdStatic.BirdAni2;
						}
						else
						{
							BirdAnimator.speed=-1;
							BirdAnimator.Play("BirdAni",-1,1.5f);
							transform.localEulerAngles=new Vector3(0,180,0);
							BIRD=BirdStatic.BirdAni0;
						}
					}
					else
					{
						// When arriving from BirdAni2, there is an even chance to keep going back
						// or to turn forward again.
						if(Random.Range(0,2)==0)
						{
							BirdAnimator.Play("BirdAni",-1,1.5f);
							BIRD=BirdStatic.BirdAni0;
						}
						else
						{
							BirdAnimator.speed=1;
							BirdAnimator.Play("BirdAni2",-1);
							transform.localEulerAngles=new Vector3(0,0,0);
							BIRD=BirdStatic.BirdAni2;
						}

					}
				LAST_STATIC=BirdStatic.BirdAni1;
				}
			break;

			case BirdStatic.BirdAni2:
			if(TimeCount>TimeSwich)
				{
				TimeCount=0;
				TimeSwich=Random.Range(minTimeSwitch, 1.5f);
					// This follows the same pattern as BirdAni1, one step further along: from
					// BirdAni1 go on to BirdAni3 or turn back, otherwise go on back or turn
					// forward.
					if(LAST_STATIC==BirdStatic.BirdAni1)
					{
						if(Random.Range(0,2)==0)
						{
							BirdAnimator.Play("BirdAni3",-1);
							BIRD=BirdStatic.BirdAni3;
						}
						else
						{
							BirdAnimator.speed=-1;
							BirdAnimator.Play("BirdAni2",-1,1.5f);
							transform.localEulerAngles=new Vector3(0,180,0);
							BIRD=BirdStatic.BirdAni1;
						}
					}
					else
					{
						if(Random.Range(0,2)==0)
						{
							BirdAnimator.Play("BirdAni2",-1,1.5f);
							BIRD=BirdStatic.BirdAni1;
						}
						else
						{
							BirdAnimator.speed=1;
							BirdAnimator.Play("BirdAni3",-1);
							transform.localEulerAngles=new Vector3(0,0,0);
							BIRD=BirdStatic.BirdAni3;
						}

					}
				LAST_STATIC=BirdStatic.BirdAni2;
				}
			break;

			// BirdAni3 is the end of the chain, so the bird always plays it backwards and returns
			// to BirdAni2.
			case BirdStatic.BirdAni3:
			if(TimeCount>TimeSwich)
				{
				TimeCount=0;
			TimeSwich=Random.Range(minTimeSwitch, 1.5f);
			BirdAnimator.speed=-1;
			BirdAnimator.Play("BirdAni3",-1,(TimeSwich+0.5f));
				if(transform.rotation.y!=180)
					{
					transform.localEulerAngles=new Vector3(0,180,0);
					}
			// This replaces the wait drawn above, so the stay after leaving BirdAni3 lasts at
			// least one second.
			TimeSwich=Random.Range(1f, 1.5f);
			BIRD=BirdStatic.BirdAni2;
			LAST_STATIC=BirdStatic.BirdAni3;

				}
			break;
		}
	
	}
}
