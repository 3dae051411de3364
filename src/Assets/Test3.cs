/*
 * Spawns a crowd of 100 animated instances from a resource, shows a frame-rate readout and lets
 * held keys move the main camera. Start sets up the scene once, and Update refreshes the readout
 * about once a second and applies camera movement. restoreRagDoll is public, so it can switch any
 * given character's physics bones between kinematic and simulated states. ResetSpring,
 * ResetSpring2 and the two FindDeep searches do its per-bone work.
 */
using UnityEngine;
using UnityEngine.UI;
using Yandere;

public class test3 : MonoBehaviour
{
	/// <summary>
	/// Frames counted since the last readout; a float, so the division gives a fractional rate.
	/// </summary>
	float frameCount;
	/// <summary>
	/// Real time at which the next readout is due.
	/// </summary>
	float nextTime;
	Text fpsText;
	float speed=5;
	Transform cam;
	/// <summary>
	/// Drag given to every ragdoll bone Rigidbody that restoreRagDoll touches.
	/// </summary>
	float ragDrag=1.0f;

	void Start ()
	{
		// 0.03 s gives about 33 physics steps per second.
		Time.fixedDeltaTime=0.03f;
		GameObject.Find ("/Directional light").GetComponent<Light> ().shadows = LightShadows.None;
		cam=Camera.main.transform;
		fpsText = GameObject.Find ("/Canvas/FPS").GetComponent<Text> ();
		frameCount = 0.0f;
		// The first readout comes half a second after start, and later ones a second apart.
		nextTime = Time.realtimeSinceStartup + 0.5f;
		for (int i=0; i<100; i++) {
			GameObject tmp = Instantiate(Resources.Load ("Yandere/netGhost"), Vector3.zero, Quaternion.identity) as GameObject;
			// Instantiate appends "(Clone)" to the name; removing it gives each instance the
			// resource's own name.
			tmp.name = tmp.name.Replace("(Clone)", string.Empty);
			// Adds a random offset of ±2 in x and z around a fixed point, so the 100 instances
			// spread over a 4 by 4 square.
			tmp.transform.position=new Vector3(-63f,0.2f,20f)+new Vector3(Random.Range(-2f,2f),0,Random.Range(-2f,2f));
			tmp.transform.rotation=Quaternion.identity;
			Animator anim = tmp.GetComponent<Animator> ();
			anim.enabled=true;
			anim.SetBool("SitDown",true);
		}
	}

	void Update ()
	{
		frameCount++;
		if (Time.realtimeSinceStartup >= nextTime) {
			// Worked: a reset at t=10.0 sets nextTime to 11.0; at t=11.02 with 61 frames, the
			// divisor is 11.02-11.0+1=1.02, the time since the reset, giving "59.8fps".
			fpsText.text = string.Format ("{0:f1}fps", frameCount/(Time.realtimeSinceStartup-nextTime+1));
			frameCount = 0;
			nextTime = Time.realtimeSinceStartup + 1.0f;
		}
		// Scaling by speed and deltaTime moves the camera 5 units per second at any frame rate; X,
		// not S, moves backward.
		if(Input.GetKey (KeyCode.A)) cam.position-=cam.right*speed*Time.deltaTime;
		if(Input.GetKey (KeyCode.D)) cam.position+=cam.right*speed*Time.deltaTime;
		if(Input.GetKey (KeyCode.W)) cam.position+=cam.forward*speed*Time.deltaTime;
		if(Input.GetKey (KeyCode.X)) cam.position-=cam.forward*speed*Time.deltaTime;
	}

	/// <summary>
	/// flag sets isKinematic and flag2 sets isTrigger on ob and on each named bone. Hips and Spine
	/// must exist with a Rigidbody and a BoxCollider or this throws, while ResetSpring skips
	/// missing limbs.
	/// </summary>
	public void restoreRagDoll (GameObject ob,bool flag, bool flag2)
	{
		ob.GetComponent<Rigidbody>().isKinematic=flag;
		GameObject pa=FindDeep(ob,"Hips");
		pa.GetComponent<Rigidbody>().isKinematic=flag;
		pa.GetComponent<Rigidbody>().drag=ragDrag;
		pa.GetComponent<BoxCollider>().isTrigger=flag2;

		pa=FindDeep(ob,"Spine");
		pa.GetComponent<Rigidbody>().isKinematic=flag;
		pa.GetComponent<Rigidbody>().drag=ragDrag;
		pa.GetComponent<BoxCollider>().isTrigger=flag2;

		ResetSpring(ob,"Head",flag,flag2);

		ResetSpring(ob,"LeftUpLeg",flag,flag2);
		ResetSpring(ob,"LeftLeg",flag,flag2);
		ResetSpring(ob,"LeftFoot",flag,flag2);
		ResetSpring(ob,"RightUpLeg",flag,flag2);
		ResetSpring(ob,"RightLeg",flag,flag2);
		ResetSpring(ob,"RightFoot",flag,flag2);

		ResetSpring(ob,"LeftArm",flag,flag2);
		ResetSpring(ob,"LeftForeArm",flag,flag2);

		// These two use exact name matching through FindDeep2, unlike the substring search used
		// above.
		ResetSpring2(ob,"RightArm",flag,flag2);
		ResetSpring2(ob,"RightForeArm",flag,flag2);
	}
		
	/// <summary>
	/// Finds the first transform whose name contains name and returns if there is none. A found
	/// bone must have a Rigidbody, and only capsule and sphere colliders have their trigger flag
	/// changed.
	/// </summary>
	void ResetSpring (GameObject ob,string name,bool flag,bool flag2)
	{
		GameObject tmp;
		tmp=FindDeep(ob, name);
		if(tmp==null) return;
		tmp.GetComponent(typeof(Rigidbody));
		tmp.GetComponent<Rigidbody>().drag=ragDrag;
		tmp.GetComponent<Rigidbody>().isKinematic=flag;
		if(tmp.GetComponent<CapsuleCollider>())
		{
			tmp.GetComponent<CapsuleCollider>().isTrigger=flag2;
		}
		if(tmp.GetComponent<SphereCollider>())
		{
			tmp.GetComponent<SphereCollider>().isTrigger=flag2;
		}
	}

	void ResetSpring2 (GameObject ob,string name,bool flag,bool flag2)
	{
		GameObject tmp;
		tmp=FindDeep2(ob, name);
		if(tmp==null) return;
		tmp.GetComponent(typeof(Rigidbody));
		tmp.GetComponent<Rigidbody>().drag=ragDrag;
		tmp.GetComponent<Rigidbody>().isKinematic=flag;
		if(tmp.GetComponent<CapsuleCollider>())
		{
			tmp.GetComponent<CapsuleCollider>().isTrigger=flag2;
		}
		if(tmp.GetComponent<SphereCollider>())
		{
			tmp.GetComponent<SphereCollider>().isTrigger=flag2;
		}
	}
	/// <summary>
	/// Returns the first transform whose name contains the text, searching ob itself first and then
	/// its children depth-first. Inactive children are skipped, and null is returned when nothing
	/// matches.
	/// </summary>
	GameObject FindDeep (GameObject self, string name)
	{
		Transform[] all = self.GetComponentsInChildren<Transform> ();
		foreach(Transform trs in all){
			if(trs.name.IndexOf(name)>=0){
				return trs.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Works like FindDeep but needs the whole name to be equal, so a name that only contains the
	/// text, such as one with a suffix, is not matched.
	/// </summary>
	GameObject FindDeep2 (GameObject self, string name)
	{
		Transform[] all = self.GetComponentsInChildren<Transform> ();
		foreach(Transform trs in all){
			if(trs.name==name){
				return trs.gameObject;
			}
		}
		return null;
	}
}
