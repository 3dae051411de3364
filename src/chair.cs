/*
 * Chair marker whose reservation number is reset to -1 at start.
 */
using UnityEngine;

namespace Yandere
{
	public class chair : MonoBehaviour
	{
		public int reserveNo;
		public int type;

		void Start ()
		{
			reserveNo=-1;
		}

		void Update ()
		{
	
		}
	}
}
