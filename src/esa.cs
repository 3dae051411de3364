/*
 * Goat trigger part: when an object named esa enters while the goat's state is 0, its parent
 * becomes the goat's target and state becomes 1.
 */
using UnityEngine;

namespace Yandere
{
	public class esa : MonoBehaviour
	{
		Goat goat;

		void Start ()
		{
			goat = transform.root.transform.gameObject.GetComponent<Goat>();
		}
		
		void Update ()
		{
		}

		void OnTriggerEnter (Collider other)
		{
			if(goat.state==0 && other.gameObject.name == "esa")
			{
				goat.esa = other.gameObject.transform.parent.gameObject;
				goat.state=1;
			}
		}

		void OnTriggerExit (Collider other)
		{
			if(goat.state==2 && other.gameObject.name == "esa")
			{

			}
		}
	}
}
