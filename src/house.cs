/*
 * Builds a room interior when character number 2 enters this house's trigger and removes it on
 * exit, with Main.inRoom and Main.targetRoom shared by all houses, so a new entry replaces any
 * earlier room. The first entry into each house also spawns loot.
 */
using UnityEngine;

namespace Yandere
{
	public class house : MonoBehaviour
	{
		Main main;
		bool first;
		public int no;

		void Start ()
		{
			if(GameObject.Find("/Main")){
				main=GameObject.Find("/Main").GetComponent<Main>();
			}

			first=true;
		}
		
		void Update ()
		{
	
		}

		void OnTriggerEnter (Collider other) {
			Character c = other.transform.root.gameObject.GetComponent<Character>();
			if(c!=null && c.no==2 && !main.inRoom){
				main.inRoom=true;

				if(main.targetRoom!=null)
					GameObject.Destroy(main.targetRoom);

				// An even no loads room and an odd one loads room2; either is placed at the
				// parent's origin.
				if(no%2==0)
				main.targetRoom=GameObject.Instantiate(Resources.Load("room")) as GameObject;
				else
				main.targetRoom=GameObject.Instantiate(Resources.Load("room2")) as GameObject;

				main.targetRoom.name=main.targetRoom.name.Replace("(Clone)",string.Empty);
				main.targetRoom.transform.SetParent (transform.parent.gameObject.transform);
				main.targetRoom.transform.localPosition=new Vector3(0,0,0);
				main.targetRoom.transform.localRotation=Quaternion.EulerAngles(0,0,0);

				if(first){
					first=false;
					Vector3 jitter=new Vector3(Random.Range(-0.5f,0.5f),Random.Range(3f,2f),Random.Range(-0.5f,0.5f));

				int itemType=0;
					// 30% chance to drop 50 to 149 coins, since the int upper bound is exclusive.
					if(Random.Range(0,10000)<3000){
						int rand=Random.Range(50,150);
						main.dropCoin(rand,main.targetRoom.transform.position+jitter);
					}


				// Range(1,2) with ints returns 1, so the loop runs for i 0 and 1 and places two
				// items.
				int roop=Random.Range(1,2);
					for(int i=0;i<=roop;i++){
						jitter=new Vector3(Random.Range(-0.5f,0.5f),Random.Range(2f,1f),Random.Range(-0.5f,0.5f));
							// Picks gameItems index 13 to 38; empty slots spawn nothing.
							itemType=Random.Range(13,39);

					if(main.gameItems[(int)itemType]!=null){
						GameObject item=GameObject.Instantiate(main.gameItems[(int)itemType]) as GameObject;
						item.name=item.name.Replace("(Clone)",string.Empty);
						item.transform.position=main.targetRoom.transform.position+jitter;
						item.transform.rotation=main.targetRoom.transform.rotation;
					}
				}
				}
			}
		}

		void OnTriggerExit (Collider other) {
			Character c = other.transform.root.gameObject.GetComponent<Character>();
			// Leaving clears inRoom and destroys the shared room, so the next entry into any house
			// builds a new one.
			if(c!=null && c.no==2 && main.inRoom){
				main.inRoom=false;
				if(main.targetRoom!=null)
					GameObject.Destroy(main.targetRoom);
			}
		}
	}
}
