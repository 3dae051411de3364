/*
 * Once trigger is set, the bomb counts down ten seconds, then zeroes safetyTimer and calls the
 * inherited Explore only once.
 */
using UnityEngine;

namespace Yandere
{
	// 時限爆弾：信管が入ると時間が来て、地雷（Mime）と同じく爆発する
	public class TimeBomb : Mime
	{
		float timer = 10f;			// 爆発までの時間
		bool exploded;

		void Update ()
		{
			if (!trigger || exploded) {
				return;
			}
			timer -= Time.deltaTime;
			if (timer <= 0f) {
				exploded = true;
				safetyTimer = 0f;
				Explore ();
			}
		}
	}
}
