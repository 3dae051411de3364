/*
 * Moves this object around the `way` waypoints in a loop, easing its speed and pausing at two
 * stops, while characters entering its trigger halt it briefly. Update drives the motion, and
 * OnTriggerEnter sets the halt state that Update then counts down.
 */
using UnityEngine;

public class bus : MonoBehaviour
{
	public Transform[] way;
	int index;
	CharacterController cc;
	float speed;
	public bool stopFlag;
	float greenTimer;
	float timer=5f;
	
	void Start ()
	{
		stopFlag=false;
		greenTimer=0f;
		transform.position=way[0].position;
	}
	
	void Update ()
	{
		if(greenTimer>0f){
			greenTimer-=Time.deltaTime;
		}
		else{
			stopFlag=false;

			float distG;
			// Index starts at 0 and Start places the object on way[0], so the first frame is
			// already within 0.5 and advances straight to waypoint 1.
			distG=Vector3.Distance(transform.position,way[index].position);
			// Within 4 units speed drops 5 per second to a floor of 2; farther away it rises 5 per
			// second up to the cap of 6, which the 1.5 factor below makes 9 units per second.
			if(distG<4f){
				speed-=Time.deltaTime*5f;
				if(speed<2f){
					speed=2f;
				}
			}
			else{
				speed+=Time.deltaTime*5f;
			}

			if(speed>6f){
				speed=6f;
			}

			if(distG<0.5f){
				// Waypoints 1 and 3 each hold the object for 5 seconds, sharing one timer that is
				// refilled to 5 before moving on.
				if(index==1){
					speed=0f;
					timer-=Time.deltaTime;
					if(timer>0f){
						return;
					}
					timer=5f;
				}

				if(index==3){
					speed=0f;
					timer-=Time.deltaTime;
					if(timer>0f){
						return;
					}
					timer=5f;
				}

				index++;
				if(index>=way.Length){
					index=0;
				}
			}
		}

		if(stopFlag)
		return;
		Quaternion lookRotation = Quaternion.LookRotation(way[index].transform.position - this.transform.position);
		transform.rotation=Quaternion.Lerp(transform.rotation, lookRotation, 3f * Time.deltaTime);
		// Keeps the target's pitch, the smoothed yaw and zero roll.
		transform.rotation=Quaternion.Euler(lookRotation.eulerAngles.x,transform.rotation.eulerAngles.y,0);
		transform.position+=transform.forward*Time.deltaTime*speed*1.5f;
	}
	
	void OnTriggerEnter (Collider other)
	{
		GameObject go = other.gameObject.transform.root.gameObject;
		if(go.name == "f02_h_tomoka" ||
			go.name == "f05_h_satomi" ||
			go.name == "m01_h_satosi" ||
			go.name == "p_Naoko" ||
			go.name == "p_Sakura" ||
			go.name == "npc" ||
			go.name == "Sakura" ||
			go.name == "Naoko"){
			stopFlag=true;
			// Update leaves stopFlag set and skips all movement until these 2 seconds have run
			// out.
			greenTimer=2f;
		}
		return;
	}
}
