/*
 * Shows a desk's props, and the owning student's book, while that student sits at it during class
 * periods. Start pairs the desk with the first of 48 Main.studentChair entries within 0.5 units,
 * and Update re-checks every 2 seconds against Main.datetime and Main.chcc.
 */
using UnityEngine;
namespace Yandere
{
	public class desk : MonoBehaviour
	{
		Main main;
		public GameObject ob1;
		public GameObject ob2;
		public GameObject item;
		int owner=-1;
		float timer=2f;

		void Start()
		{
			item=null;
			main=GameObject.Find("/Main").GetComponent<Main>();

			if(ob1)
				ob1.SetActive(false);
			if(ob2)
				ob2.SetActive(false);

			// If no chair is that close, owner stays -1 and the props always stay hidden.
			for(int i=0;i<48;i++){
				float dist=Vector3.Distance(Main.studentChair[i].transform.position,transform.position);

				if(dist<0.5f){
					owner=i;
					break;
				}
			}
		}
		
		void Update()
		{
			if(timer>0f){
				timer-=Time.deltaTime;
				return;
			}
			timer=2f;

			int flag=-1;
			// datetime is compared in seconds against six half-hour windows starting at 8, 9, 10,
			// 11, 13 and 14 hours, e.g. 8*3600 = 28800 up to 30600.
			if(main.datetime >= 8*3600 && main.datetime<8.5f*3600)
				flag=1;
			
			if(main.datetime >= 9*3600 && main.datetime<9.5f*3600)
				flag=1;
			
			if(main.datetime >= 10*3600 && main.datetime<10.5f*3600)
				flag=1;
			
			if(main.datetime >= 11*3600 && main.datetime<11.5f*3600)
				flag=1;
			
			if(main.datetime >= 13*3600 && main.datetime<13.5f*3600)
				flag=1;
			
			if(main.datetime >= 14*3600 && main.datetime<14.5f*3600)
				flag=1;

			if(flag==1 && owner!=-1){
				float dist=Vector3.Distance(Main.chcc[owner].transform.position,transform.position);

				// Props appear only when the owner is within 0.6 units and its taikuNo is 0; every
				// other case hides them.
				if(dist<0.6f && Main.chcc[owner].taikuNo==0){
					if(ob1)
						ob1.SetActive(true);
					if(ob2)
						ob2.SetActive(true);

					//student's book
					if(Main.chcc[owner].ob1)
						Main.chcc[owner].ob1.SetActive(true);
				}
				else{
					// The active checks skip SetActive on objects that are already hidden.
					if(ob1 && ob1.active)
						ob1.SetActive(false);
					if(ob2 && ob2.active)
						ob2.SetActive(false);
					
					//student's book
					if(Main.chcc[owner].ob1 && Main.chcc[owner].ob1.active)
						Main.chcc[owner].ob1.SetActive(false);
				}
			}
			else{
				if(ob1 && ob1.active)
					ob1.SetActive(false);
				if(ob2 && ob2.active)
					ob2.SetActive(false);

				//student's book
				if(owner!=-1 && Main.chcc[owner].ob1 && Main.chcc[owner].ob1.active)
					Main.chcc[owner].ob1.SetActive(false);
			}
		}
	}
}
