/*
 * Drives a wandering pet with a coroutine that picks destinations and per-frame movement along a
 * navmesh path. stateCat sets goal, goalPos, goalBias and isGoal, then calls calcPath; Update
 * walks the resulting corners until it is within 0.25 of goalPos and sets isGoal, which the
 * coroutine waits on. When character slot 2 is between 4 and 25 units away and the cat is under 40
 * from home, it follows that character; otherwise it heads home or to a random nearby point.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

namespace Yandere
{
	public class cat : MonoBehaviour
	{
		Main main;
		public AudioSource audioSource;
		Animator anim;
		public GameObject goal;
		public Vector3 goalPos;
		NavMeshPath path;
		NavMeshAgent agent;
		public int index;
		public int Length;
		Vector3 homePos;
		public int state;
		bool flag;
		public bool isGoal;
		Vector3 goalBias;
		public float distHome;
		public float distOwn;
		Camera _camera;

		//-----Texture-------
		int TexIndex;
		public SkinnedMeshRenderer mesh;
		public Texture[] tex;
		//-----Texture-------
		
		float timer2;
		
		void Start ()
		{
			if(GameObject.Find("/Main")){
				main=GameObject.Find("/Main").GetComponent<Main>();
			}
			
			// Without Main the coroutine is never started and Update returns at once.
			if(main==null)
				return;

			audioSource=this.GetComponent<AudioSource>();

			TexIndex=0;
			mesh=GameObject.Find("/cat/cu_cat_mesh").GetComponent<SkinnedMeshRenderer>();

			path=new NavMeshPath();
			agent=GetComponent<NavMeshAgent>();
			index=0;
			anim=GetComponent<Animator>();
			goal=null;

			homePos=GameObject.Find("/WayPoint/home").transform.position;
			state=0;
			flag=false;
			_camera=Camera.main;
			isGoal=true;
			StartCoroutine(stateCat());

			timer2=3f;
		}
		
		void Update ()
		{
			if(main==null)
				return;

			if(Main.ch==null)
				return;

			if(Main.ch[2]==null)
				return;

			if(Main.pause)
				return;
			
			if(Main.isTopMenu)
				return;
			
			if(!mesh.enabled)
				mesh.enabled=true;

			// Both flags are cleared every frame and set again only while moving, so any early
			// return leaves the animator idle.
			anim.SetBool("Walk",false);
			anim.SetBool("Run",false);

			distOwn=Vector3.Distance(transform.position, Main.ch[2].transform.position);
			distHome = Vector3.Distance(transform.position,homePos);

			if(isGoal)
			return;

			float f;
			Vector3 pos=transform.position;
			// Height differences under 1.5 are ignored so slopes and steps don't keep the cat from
			// counting as arrived.
			if(Mathf.Abs(pos.y-goalPos.y)<1.5f){
				pos.y=goalPos.y;
			}
			
			float distG;
			distG=Vector3.Distance(pos,goalPos);

			if(distG<0.25f){
				transform.position=goalPos;
				isGoal=true;
				return;
			}
			
			//-------Check New goal position-------
			if(timer2>0f){
				timer2-=Time.deltaTime;
			}
			else{
				// Only a followed object is re-checked: every 3 seconds, if it has moved more than
				// 1 unit from the current target, the path is rebuilt toward its new position plus
				// the same offset.
				if(goal!=null){
					timer2=3f;

					f=Vector3.Distance(goalPos,goal.transform.position+goalBias);
					if(f >1f){
						goalPos=goal.transform.position+goalBias;
						calcPath ();
						return;
					}
				}
			}
			
			//-----Move Position-----
			if(path.corners.Length==0){
				return;
			}

			pos=transform.position;
			if(Mathf.Abs(pos.y-path.corners[index].y)<1.5f){
				pos.y=path.corners[index].y;
			}
			
			f=Vector3.Distance(pos,path.corners[index]);

			// Reaching a corner snaps onto it and advances; the last corner is held, and arrival
			// is then detected by the goalPos check above.
			if(f<0.25f){
				transform.position=path.corners[index];
				if(index<path.corners.Length-1)
					index++;
				return;
			}
			
			// Speed follows the remaining distance clamped to 1..3, e.g. 10 units away gives 3 and
			// runs (2.5 or more), while 1.8 away gives 1.8 and walks.
			float speed=distG;
			
			if(speed>3f)
				speed=3f;
			if(speed<1f)
				speed=1f;

			Quaternion lookRotation = Quaternion.LookRotation(path.corners[index] - this.transform.position);
			
			if(lookRotation.eulerAngles.y!=0f){
			lookRotation=Quaternion.Euler(lookRotation.eulerAngles.x,
			                              lookRotation.eulerAngles.y,0);
				transform.rotation=lookRotation;
			}
			
			Vector3 direction = (path.corners[index]-transform.position).normalized;
			transform.position+=direction*Time.deltaTime*Main.speed4*speed;

			if(speed>=2.5f){
				anim.SetBool("Run",true);
			}
			else{
				anim.SetBool("Walk",true);
			}
		}
		
		//calculation path
		void calcPath()
		{
			// The agent is enabled only for the navmesh queries and disabled again at the end, so
			// movement comes from Update rather than the agent.
			if(!agent.enabled){
				agent.enabled=true;
				agent.updatePosition=true;
				agent.updateRotation=true;
			}

			NavMeshHit hit;
			
			// Tries to snap the goal onto the navmesh with radii 0.1, 0.4, 0.7 and so on up to
			// about 1.9; if none hits, goalPos stays as given.
			for(float range=0.1f;range<2f;range+=0.3f){
				if(NavMesh.SamplePosition(goalPos,out hit,range,NavMesh.AllAreas)){
					goalPos=hit.position;
					break;
				}
			}
			
			// A failed query leaves the path with no corners, which stops Update before moving and
			// makes the coroutine wait 3 to 10 seconds.
			NavMesh.CalculatePath(transform.position,goalPos, NavMesh.AllAreas, path);
			index=0;
			Length=path.corners.Length;

			agent.enabled=false;
		}
		
		//calculation escape path
		Vector3 getEscapePos(Vector3 pos0,float dis)
		{
			if(!agent.enabled){
				agent.enabled=true;
				agent.updatePosition=true;
				agent.updateRotation=true;
			}

			Vector3 tmpGoal;
			NavMeshHit hit;

			// Up to 20 random tries within plus or minus dis on each horizontal axis, skipping
			// points closer than half of dis, returning the first one the navmesh has within 3
			// units; if every try fails it returns pos0.
			for(int roop=0;roop<20;roop++){
				tmpGoal=pos0;
				tmpGoal+=Vector3.forward*Random.Range(-dis,dis);
				tmpGoal+=Vector3.right*Random.Range(-dis,dis);
				tmpGoal+=Vector3.up*Random.Range(-0.3f,0.3f);
				
				if(Vector3.Distance(pos0,tmpGoal)<dis*0.5f){
					continue;
				}
				
				if(NavMesh.SamplePosition(tmpGoal,out hit,3f,NavMesh.AllAreas)){
					tmpGoal=hit.position;
					return tmpGoal;
				}
			}

			agent.enabled=false;
			return pos0;
		}

		public void playSound(AudioClip clip){
			audioSource.PlayOneShot(clip);
		}

		void LookAtNow(){
			if(Main.ch[2]==null)
				return;

			Quaternion lookRotation = Quaternion.LookRotation(Main.ch[2].transform.position - this.transform.position);
			transform.rotation=Quaternion.Euler(0,lookRotation.eulerAngles.y,0);
		}
		
		IEnumerator stateCat()
		{
			// Declared once, so seconds left after an arrival carry into the next wait; it is
			// refilled to 10 only on a timeout.
			float timer=10f;

			while(true){
				yield return null;

				if(Main.ch[2]==null)
					continue;

				distOwn=Vector3.Distance(transform.position,Main.ch[2].transform.position);
				distHome=Vector3.Distance(transform.position,homePos);
				
				//1- follow close direction
				if(distOwn>4f && distOwn<25f && distHome<40f){
					goal=Main.ch[2];

					goalPos=goal.transform.position;
					// The offset comes from a random navmesh point near the character, so the cat
					// stops beside it rather than on it; it is zero if no point was found.
					goalBias=getEscapePos(goal.transform.position,2f)-goal.transform.position;
					isGoal=false;
					calcPath();

					// Waits are divided by Main.speed4, which also scales movement; with no path
					// the cat waits and then falls through to the random choice below in the same
					// pass.
					if(path.corners.Length==0){
						yield return new WaitForSeconds(Random.Range(3f,10f)/Main.speed4);
					}
					if(path.corners.Length>0){
						while(!isGoal){
							timer-=Time.deltaTime;
							if(timer<=0f){
								timer=10f;
								break;
							}
							yield return null;
						}

						// 10% chance after each trip to play the cry animation and face the
						// character, with the sound only within 5 units.
						if(Random.Range(0,1000)<100){
							anim.SetTrigger("Cry");
							if(distOwn<5f){
								playSound(main.se26);
							}

							LookAtNow();
						}

						yield return new WaitForSeconds(Random.Range(1f,3f)/Main.speed4);
						continue;
					}
				}
				
				//2- random decision
				int jc=Random.Range(0,1000);
				// Range(0,1000) yields 0..999, so 30% of picks go home and 70% go to a random
				// point near the cat.
				if(jc<300){
					//go to home
					goal=null;
					goalPos=homePos;
					goalBias=Vector3.zero;
				}
				else{
					goal=null;
					goalPos=getEscapePos(transform.position,2f);
					goalBias=Vector3.zero;
				}

				isGoal=false;
				calcPath();
				if(path.corners.Length==0){
					yield return new WaitForSeconds(Random.Range(3f,10f)/Main.speed4);
					continue;
				}

				while(!isGoal){
					timer-=Time.deltaTime;
					if(timer<=0f){
						timer=10f;
						break;
					}
					yield return null;
				}
				
				if(Random.Range(0,1000)<100){
					anim.SetTrigger("Cry");

					if(distOwn<5f){
						playSound(main.se26);
					}

					LookAtNow();
				}

				yield return new WaitForSeconds(Random.Range(3f,10f)/Main.speed4);
			}
		}
	}
}
