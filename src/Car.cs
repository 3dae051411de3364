/*
 * Pushes the car's Rigidbody with an impulse of direction times power whenever fire is called.
 */
using UnityEngine;

namespace Yandere
{
	// 車：攻撃されると飛ばされる
	public class Car : MonoBehaviour
	{
		Rigidbody rb;

		void Start ()
		{
			rb = GetComponent<Rigidbody>();
		}

		// 攻撃の方向に押される
		public void fire (Vector3 fw, int power)
		{
			rb.AddForce(fw * power, ForceMode.Impulse);
		}
	}
}
