/*
 * Counts timer down each frame. When it reaches zero, Main runs doFireWorks with type at this
 * position and this object destroys itself.
 */
using UnityEngine;

namespace Yandere
{
	// 花火：置いてから時間が来たら打ち上げる
	public class FireWorks : MonoBehaviour
	{
		public int type = 1;	// 1-4 打ち上げる数
		public float timer;		// 打ち上げまでの時間
		Main main;

		void Start ()
		{
			if (GameObject.Find("/Main")) main = GameObject.Find("/Main").GetComponent<Main>();
		}

		void Update ()
		{
			if (timer <= 0) return;

			timer -= Time.deltaTime;
			if (timer <= 0)
			{
				main.StartCoroutine(main.doFireWorks(type, transform.position));
				Destroy(gameObject);
			}
		}
	}
}
