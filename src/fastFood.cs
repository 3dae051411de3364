/*
 * Settles a food item: once it has lived ten frames, has a parent and is nearly still, it turns
 * kinematic and, if a tray held by character slot 2 was seen, moves under that tray's food
 * transform.
 */
using UnityEngine;

namespace Yandere
{
	public class fastFood : MonoBehaviour
	{
		Rigidbody rb;
		int count;
		tray myTray;

		Main main;
		
		void Start ()
		{
			if(GameObject.Find("/Main")){
				main=GameObject.Find("/Main").GetComponent<Main>();
			}
			
			if(!main)
				return;

			count=0;
			rb=GetComponent<Rigidbody>();
			myTray=null;
		}
		
		void Update ()
		{
			if(!main)
			return;

			if(myTray==null && Main.chcc[2].holdItem!=null && Main.chcc[2].holdItem.name=="tray"){
				myTray=Main.chcc[2].holdItem.GetComponent<tray>();
			}

			if(rb==null)
				return;

			if(count<10)
				count++;
			
			if(count>=10){
				if(rb.velocity.magnitude<0.03f){
					if(gameObject.transform.parent!=null){
						rb.isKinematic=true;

						if(myTray!=null){
							transform.parent=myTray.food.transform;
						}
					}
				}
			}
		}

		void OnCollisionEnter(Collision col) {	
		}
	}
}
