/*
 * Spreading fire: each instance counts itself in Main.FireCount, which caps live fires at 20,
 * burns out after 60 seconds and may spawn one neighbour. Characters touching it are either
 * thawed, if iced, or killed.
 */
using UnityEngine;

namespace Yandere
{
	public class fire : MonoBehaviour
	{
		const int maxCount=20;

		float timer;
		float timer2;
		RaycastHit hit;
		Main main;
		bool flag=true;

		void Start ()
		{
			if(GameObject.Find("/Main")){
				main=GameObject.Find("/Main").GetComponent<Main>();
				// A new fire over the cap destroys itself before being counted.
				if(main.FireCount>=maxCount){
					GameObject.Destroy(gameObject);
					return;
				}

				main.FireCount++;
			}
			
			flag=true;
		}
		
		void Update ()
		{
			timer+=Time.deltaTime;
			timer2+=Time.deltaTime;

			if(timer>=60f){
				// Decrementing the shared count frees a slot for another fire.
				main.FireCount--;
				GameObject.Destroy(gameObject);
				return;
			}
			
			// Every 5 seconds a spread is tried until one succeeds; flag then stays false, so each
			// fire spawns at most one child.
			if(timer2>=5f && flag){
				timer2=0f;

				if(main.FireCount>=maxCount)
					return;

				Vector3 jitter=new Vector3(Random.Range(-0.5f,0.5f),
				                           Random.Range(0f,0.5f),
				                           Random.Range(-0.5f,0.5f)
				                           );
				// The offset has a level or upward y and is scaled to length 1; layer mask 1
				// limits the linecast to the Default layer, and any hit there blocks the spawn.
				jitter=jitter.normalized*1f;
				
				if(!Physics.Linecast(transform.position,transform.position+jitter,out hit,1)){
					GameObject go=GameObject.Instantiate(Resources.Load("fire"),Vector3.zero,Quaternion.identity) as GameObject;
					go.name=go.name.Replace("(Clone)",string.Empty);
					go.transform.position=transform.position+jitter;

					flag=false;
				}
			}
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

				Character other_c = go.GetComponent<Character>();
				
				// Frozen or mobile characters are ignored.
				if(other_c.freeze)
					return;
				
				if(other_c.isMobile)
					return;

				// An iced character is thawed instead of harmed: its animation speed and freeze
				// are reset, its look is rebuilt with setupHair, and it runs ThankYou.
				if(other_c.isIced){
					other_c.isIced=false;
					other_c.anim.speed=1f;
					other_c.freeze=false;

					main.setupHair (other_c.no,
					                other_c.hairNo,
					                other_c.rev,
					                other_c.hairColor,
					                other_c.eyeColor,
				                    other_c.megane,
				                    other_c.cosNo);

					other_c.StartCoroutine(other_c.ThankYou(other_c.no));
					return;
				}
				
				// Otherwise the character is frozen and given the no-blood kill pushed along this
				// fire's forward direction, with a shake and a voice.
				other_c.timer3=0;
				other_c.freeze=true;
				other_c.noBloodkill(transform.forward,10f,2f);
				other_c.shake0();
				other_c.killedVoice(other_c);
			}
		}
	}

}
