/*
 * Swims a sea creature toward random underwater goals, but only while character slot 2 is beyond z
 * -180. The stateMove coroutine both picks goals and moves the fish each frame, with speed set
 * from the object's name.
 */
using UnityEngine;
using System.Collections;

namespace Yandere
{
	public class fish : MonoBehaviour
	{
		public Vector3 goal;
		RaycastHit hit;
		Rigidbody rb;
		float timer;
		float speed=1f;

		void Start ()
		{
			// The first goal is up to 10 units away on each horizontal axis, at the current
			// height.
			goal=transform.position+new Vector3(Random.Range(-10,10),0,Random.Range(-10,10));
			rb = GetComponent<Rigidbody>();
			StartCoroutine(stateMove());

			timer=0.3f;

			if(name=="Dolphin")
				speed=1.5f;

			if(name=="Orca")
				speed=1.3f;

			if(name=="Tuna")
				speed=1.5f;

			if(name=="Shark")
				speed=1.5f;
			
			if(name=="Turtle")
				speed=1f;
		}
		
		IEnumerator stateMove()
		{

			while(true){
				yield return null;

				if(Main.ch[2].transform.position.z>-180f)
					continue;

				timer-=Time.deltaTime;
				// A new goal is chosen only at or below -0.8 and within 0.6 of the old goal; the
				// timer is refilled to 0.3 only then, so otherwise this check runs every frame.
				if(timer<=0f){
				if(transform.position.y<=-0.8f && Vector3.Distance(goal,transform.position)<0.6f){
					timer=0.3f;

					// About a 10% chance of pausing for up to 1 second.
					if(Random.Range(0f,1000f)<100f){
					yield return new WaitForSeconds(Random.Range(0f,1f));
					}

					goal=transform.position+new Vector3(Random.Range(-15f,15f),
								    Random.Range(-0.5f,0.5f),
								    Random.Range(-15f,15f));

					// Retries up to 100 goals, one per frame, until the straight line on the
					// Default layer is clear; the fish does not move during these frames, and
					// after 100 failures the last goal is kept.
					for(int i=0;i<100;i++){
						if(Physics.Linecast(transform.position,goal,out hit,1)){
							goal=transform.position+new Vector3(Random.Range(-15f,15f),
							                                    Random.Range(-0.5f,0.5f),
							                                    Random.Range(-15f,15f));
						}
						else{
							break;
						}
						yield return null;
					}

					// Keeps goals between depths -1.5 and -0.8, the band where the fish counts as
					// underwater.
					if(goal.y>-0.8f)
						goal.y=-0.8f;
					if(goal.y<-1.5f)
						goal.y=-1.5f;
					}
				}

			// Swims only underwater and when not held in either hand of character slot 2; the
			// first such frame makes the body kinematic and clears its rotation.
			if(transform.position.y <= -0.8f && Main.chcc[2].holdItem!=gameObject && Main.chcc[2].holdItem2!=gameObject){
				if(rb && !rb.isKinematic){
					rb.isKinematic=true;
					transform.rotation=Quaternion.identity;
				}

				// Turning at a rate set by speed while moving forward makes the fish curve toward
				// the goal rather than head straight at it.
				transform.rotation=Quaternion.Slerp(transform.rotation,
				                                        Quaternion.LookRotation(goal-transform.position),
				                                        speed*Time.deltaTime);
				transform.position+=transform.forward*speed*Time.deltaTime;
			}
			}
		}
	}
}
