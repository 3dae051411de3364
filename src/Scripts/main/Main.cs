/*
 * Picks one of thirteen poses or dances at random for the character at index no2 in chcc and
 * starts it on that character's animator.
 */
using UnityEngine;

namespace Yandere {
public partial class Main : MonoBehaviour {
    //キャラポーズ取得
    public void poseOrDance(int no2){
        // Integer Random.Range excludes its upper bound, so rand runs 0 to 12999 and each
        // 1000-wide band selects one of 13 outcomes equally; for example, 4500 lands on Pose3.
        int rand = Random.Range(0, 13000);
		if (rand < 1000) {
			// Only Joy is started by a trigger; every other branch jumps straight to a named
			// state.
			chcc [no2].anim.SetTrigger ("Joy");
		} else if (rand < 2000) {
			// A transition time of 0 switches to the state at once without blending.
			chcc [no2].anim.CrossFade ("Peace", 0f);
		} else if (rand < 3000) {
			chcc [no2].anim.CrossFade("UsaPeace", 0f);
		} else if (rand < 4000) {
			chcc [no2].anim.CrossFade("Pose2", 0f);
		} else if (rand < 5000) {
			chcc [no2].anim.CrossFade("Pose3", 0f);
		} else if (rand < 6000) {
			chcc [no2].anim.CrossFade("Pose4", 0f);
		} else if (rand < 7000) {
			chcc [no2].anim.CrossFade("Pose5", 0f);
		} else if (rand < 8000) {
			chcc [no2].anim.CrossFade("Pose6", 0f);
		} else if (rand < 9000) {
			chcc [no2].anim.CrossFade("Dance", 0f);
		} else if (rand < 10000) {
			chcc [no2].anim.CrossFade("Dance2", 0f);
		} else if (rand < 11000) {
			chcc [no2].anim.CrossFade("Dance3", 0f);
		} else if (rand < 12000) {
			chcc [no2].anim.CrossFade("Dance4", 0f);
		} else {
			// This branch catches 12000 to 12999.
			chcc [no2].anim.CrossFade("Dance5", 0f);
		}
    }
}
}
