/*
 * A debug aid. Pressing joystick button 0 computes a NavMesh path from this object to "GOAL" over
 * all areas, draws it with LR and moves the NAV1 to NAV3 markers onto its first three corners.
 * With updatePosition off, the agent never moves the transform.
 */
using UnityEngine;

//----------------
//　NavMesh用デバッグ
//----------------
using UnityEngine.AI;

public class navtest : MonoBehaviour
{
	LineRenderer LR;
	NavMeshAgent agent;
	NavMeshPath path;
	public int index;
	public int length;
	//-----
	void Start ()
	{
		LR = GetComponent<LineRenderer> ();
		path = new NavMeshPath ();
		agent = GetComponent<NavMeshAgent> ();
		index = 0;
		LR.enabled = true;
		LR.SetWidth (0.1f, 0.1f);
		//指定しないと勝手に動く
		agent.updatePosition = false;
	}
	
	void Update ()
	{
		//右ボタン
		if (Input.GetKeyDown ("joystick button 0")) {
			Vector3 goalPos = GameObject.Find ("GOAL").transform.position;
			NavMesh.CalculatePath (transform.position, goalPos, -1, path);
			length = path.corners.Length;
			LineRender ();
			//-----------------
			//デバッグ時nav値取得
			GameObject nav1 = GameObject.Find ("NAV1");
			GameObject nav2 = GameObject.Find ("NAV2");
			GameObject nav3 = GameObject.Find ("NAV3");
			// Each marker moves only if the path has that many corners.
			if (path.corners.Length >= 1) {
				nav1.transform.position = path.corners [0];
			}
			if (path.corners.Length >= 2) {
				nav2.transform.position = path.corners [1];
			}
			if (path.corners.Length >= 3) {
				nav3.transform.position = path.corners [2];
			}
		}
	}
	//--------------------------
	void LineRender ()
	{
		if (LR == null) {
			return;
		}
		if (path == null) {
			return;
		}
		if (path.corners == null) {
			return;
		}
		//コーナー数、ゴールまでの線の線分数
		LR.SetVertexCount (path.corners.Length);
		for (int i = 0; i < path.corners.Length; i++) {
			Vector3 pos = path.corners [i];
			//スタートとゴールの間を表示
			if (i < index) {
				pos = this.transform.position;
			}
			//描画
			LR.SetPosition (i, pos + 0.5f * Vector3.up);
			LR.SetColors (Color.red, Color.blue);
		}
	}
}
