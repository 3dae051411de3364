/*
 * Knocks this body away from a trigger named Vespa with an impulse of 150, or from one named Jeep
 * with 200.
 */
using UnityEngine;

public class getAttacked : MonoBehaviour
{
	Rigidbody rb;
	void Start (){
		rb=GetComponent<Rigidbody>();
	}
	
	void Update (){
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.name=="Vespa"){
			rb.AddForce((transform.position-other.transform.position).normalized*150f,ForceMode.Impulse);
		}
		else if(other.name=="Jeep"){
			rb.AddForce((transform.position-other.transform.position).normalized*200f,ForceMode.Impulse);
		}
	}
}
