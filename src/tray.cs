/*
 * Holds public integer counters and GameObject references that can be edited in the inspector;
 * Start and Update are empty, so it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Yandere
{
	public class tray:MonoBehaviour
	{
		public int steak;
		public int chease;
		public int fish;
		public int bun;
		public int bun2;
		public int step;
		public GameObject food;
		public GameObject preFood;
		public GameObject preFood2;
		public GameObject preFood3;

		void Start ()
		{
		}

		// Update is called once per frame
		void Update ()
		{
		}
	}
}
