/*
 * Spins the Rigidbody about world up at 70 degrees per second through MoveRotation, replacing any
 * other rotation.
 */
using UnityEngine;

//
//回転だけ(銭、金塊用)
//
//-----------------------------
public class rotate : MonoBehaviour
{
	Rigidbody rb;
	float angle;
	//-------------------------
	void Start ()
	{
		rb = GetComponent<Rigidbody> ();
		angle = 0;
	}
	//------------------------
	void FixedUpdate ()
	{
		angle += Time.deltaTime*70;
		rb.MoveRotation (Quaternion.AngleAxis (angle, Vector3.up));
	}
}
