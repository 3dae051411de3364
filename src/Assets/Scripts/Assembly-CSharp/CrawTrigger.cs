/*
 * Runs one play of a claw machine. ToyCrawMoving moves the claw from its home corner to the
 * opposite corner, lowers it and closes the two arms, then lifts it, carries it back and opens the
 * arms. crawState holds the current phase, and OnTriggerEnter records a toy only while the claw is
 * lowering or closing. A caught toy is held by parenting it, making its collider a trigger and
 * linking its rigidbody to the HingeJoint; dropItem undoes all three. A random timer can drop the
 * toy early on the way back.
 */
using System.Collections;
using UnityEngine;

public class CrawTrigger : MonoBehaviour
{
	/// <summary>
	/// Phase number stored as a float. 0 is idle, 1 to 8 are the movement phases, and 9 ends the
	/// coroutine loop.
	/// </summary>
	public float crawState;

	public GameObject craw;

	public GameObject RightCraw;

	public GameObject LeftCraw;

	public GameObject catchToy;

	private HingeJoint joint;

	public CrawTrigger()
	{
	}

	private void Start()
	{
		crawState = 0f;
		this.resetCraw();
		// A HingeJoint is expected on this object, because the coroutine and dropItem use it
		// without a null check.
		this.joint = base.GetComponent<HingeJoint>();
		this.joint.connectedBody = null;
		this.catchToy = null;
	}

	void OnTriggerEnter(Collider other)
	{
		// Only the first toy tagged Toy is kept, and only in phases 3 and 4, so toys touched while
		// the claw travels are ignored.
		if (this.crawState >= 3f && this.crawState <= 4f && this.catchToy == null && other.gameObject.tag == "Toy")
		{
			this.catchToy = other.gameObject;
		}
	}

	public IEnumerator ToyCrawMoving()
{
	this.catchToy = null;
	this.joint.connectedBody = null;
	this.crawState = 1f;
	this.resetCraw();

	float dist = 0f;
	float timer = 0f;

	// Each pass is one frame. The phase blocks are separate ifs in order, so a phase that finishes
	// also runs one step of the next phase in the same frame.
	while (true)
	{
		// The timer is set when a toy is caught and counts down only once the claw starts rising.
		// At zero it restores the Toy tag and drops the toy before the claw reaches home.
		if (this.crawState >= 5f && timer > 0f)
		{
			timer -= Time.deltaTime;
			if (timer <= 0f)
			{
				if (this.catchToy != null)
				{
					this.catchToy.tag = "Toy";
				}

				this.dropItem();
			}
		}

		if (this.crawState == 1f)
		{
			this.craw.transform.position -= this.craw.transform.forward * Time.deltaTime * 0.1f;
			if (this.craw.transform.localPosition.z <= -0.3f)
			{
				this.crawState = 2f;
			}
		}

		if (this.crawState == 2f)
		{
			this.craw.transform.position -= this.craw.transform.right * Time.deltaTime * 0.1f;
			if (this.craw.transform.localPosition.x <= -0.4f)
			{
				this.crawState = 3f;
			}
		}

		if (this.crawState == 3f)
		{
			this.craw.transform.position += Vector3.down * Time.deltaTime * 0.15f;
			if (this.craw.transform.localPosition.y <= 0.9f)
			{
				this.crawState = 4f;
			}
		}

		if (this.crawState == 4f)
		{
			this.RightCraw.transform.Rotate(new Vector3(0f, 0f, -1f * Time.deltaTime * 6f));
			this.LeftCraw.transform.Rotate(new Vector3(0f, 0f, 1f * Time.deltaTime * 6f));

			// The right arm starts at 0 and turns negative, so its angle reads just under 360 and
			// falls. At 340, about 20 degrees or roughly 3.3 seconds later, the grab ends whether
			// or not a toy was caught.
			if (this.RightCraw.transform.localEulerAngles.z <= 340f)
			{
				//if target object exist
				//Catch target object
				if (this.catchToy != null)
				{
					this.catchToy.tag = "Untagged";

					UnityEngine.Rigidbody targetRigitBody = catchToy.GetComponent<Rigidbody>();

					if (targetRigitBody != null)
					{
						Vector3 targetPos = catchToy.transform.position;
						targetPos.y = 0;

						Vector3 CrawPos = this.transform.position;
						CrawPos.y = 0;
						// Distance is measured flat, between the toy and this trigger object,
						// ignoring height.
						dist = Vector3.Distance(targetPos, CrawPos);
						Debug.Log("dist = " + dist);

						this.catchToy.transform.SetParent(this.transform);

						{
							if (this.catchToy.GetComponent<CapsuleCollider>())
							{
								this.catchToy.GetComponent<CapsuleCollider>().isTrigger = true;
							}
							else if (this.catchToy.GetComponent<SphereCollider>())
							{
								this.catchToy.GetComponent<SphereCollider>().isTrigger = true;
							}
							else if (this.catchToy.GetComponent<BoxCollider>())
							{
								this.catchToy.GetComponent<BoxCollider>().isTrigger = true;
							}
						}

						this.joint.connectedBody = targetRigitBody;

						int Lucky = UnityEngine.Random.Range(0, 10000);
						float speed = UnityEngine.Random.Range(0.8f, 1.2f);

						// A timer of 0 means no early drop. Beyond 0.21 the toy always drops after
						// 1 second. Closer toys need both a distance band and a roll above its
						// threshold, tried in order. Example: dist 0.16 with Lucky 4200 misses the
						// 0.2 and 0.18 bands and matches 0.15, since 4200 > 4000, giving 1.9.
						// Times speed 0.9, that is 1.71 seconds.
						timer = 0f;
						if (dist > 0.21f)
						{
							timer = 1f;
						}
						else if (dist > 0.2f && Lucky > 2000)
						{
							timer = 1.4f;
						}
						else if (dist > 0.18f && Lucky > 3000)
						{
							timer = 1.7f;
						}
						else if (dist > 0.15f && Lucky > 4000)
						{
							timer = 1.9f;
						}
						else if (dist > 0.12f && Lucky > 4500)
						{
							timer = 2f;
						}
						else if (dist > 0.10f && Lucky > 5000)
						{
							timer = 2.1f;
						}
						else if (dist > 0.09f && Lucky > 7000)
						{
							timer = 2.2f;
						}
						else if (dist > 0.08f && Lucky > 9000)
						{
							timer = 2.6f;
						}

						timer *= speed;
					}
				}
				//back trigger
				this.crawState = 5f;
			}
		}

		if (this.crawState == 5f)
		{
			this.craw.transform.position += Vector3.up * Time.deltaTime * 0.15f;
			if (this.craw.transform.localPosition.y >= 1.4f)
			{
				this.crawState = 6f;
			}
		}

		if (this.crawState == 6f)
		{
			this.craw.transform.position += this.craw.transform.right * Time.deltaTime * 0.15f;
			if (this.craw.transform.localPosition.x >= 0.4f)
			{
				this.crawState = 7f;

				// The collider turns solid again while the joint still holds the toy, before the
				// final move and release.
				if (this.catchToy != null)
				{
					if (this.catchToy.GetComponent<CapsuleCollider>())
					{
						this.catchToy.GetComponent<CapsuleCollider>().isTrigger = false;
					}
					else if (this.catchToy.GetComponent<SphereCollider>())
					{
						this.catchToy.GetComponent<SphereCollider>().isTrigger = false;
					}
					else if (this.catchToy.GetComponent<BoxCollider>())
					{
						this.catchToy.GetComponent<BoxCollider>().isTrigger = false;
					}
				}
			}
		}

		if (this.crawState == 7f)
		{
			this.craw.transform.position += this.craw.transform.forward * Time.deltaTime * 0.15f;
			if (this.craw.transform.localPosition.z >= 0.4f)
			{
				this.crawState = 8f;
			}
		}

		if (this.crawState == 8f)
		{
			this.RightCraw.transform.Rotate(new Vector3(0f, 0f, 1f * Time.deltaTime * 10f));
			this.LeftCraw.transform.Rotate(new Vector3(0f, 0f, -1f * Time.deltaTime * 10f));

			// Opening turns the angle back up from about 340. Past 360 it wraps to near 0, which
			// the under-300 test catches.
			if (this.RightCraw.transform.localEulerAngles.z >= 360f || this.RightCraw.transform.localEulerAngles.z < 300f)
			{
				this.crawState = 9f;

				if (this.catchToy != null)
				{
					// A toy released here stays Untagged, while the timed drop restores the Toy
					// tag.
					this.catchToy.tag = "Untagged";
					this.dropItem();
					this.joint.connectedBody = null;
				}
			}
		}

		if (this.crawState == 9f)
		{
			break;
		}

		yield return null;
	}

	this.crawState = 0f;
	this.catchToy = null;

	this.resetCraw();
	this.joint.connectedBody = null;
}

	private void resetCraw()
	{
		// This home pose matches the corner the claw returns to in phases 5 to 7.
		this.craw.transform.localPosition = new Vector3(0.4f, 1.4f, 0.4f);
		this.RightCraw.transform.localRotation = Quaternion.EulerAngles(0f, 0f, 0f);
		this.LeftCraw.transform.localRotation = Quaternion.EulerAngles(0f, 0f, 0f);
	}

	private void dropItem()
	{
		//not exist target
		if (this.catchToy == null)
			return;

		this.catchToy.transform.parent = null;
		this.joint.connectedBody = null;

		if (this.catchToy.GetComponent<CapsuleCollider>())
		{
			this.catchToy.GetComponent<CapsuleCollider>().isTrigger = false;
		}
		else if (this.catchToy.GetComponent<SphereCollider>())
		{
			this.catchToy.GetComponent<SphereCollider>().isTrigger = false;
		}
		else if (this.catchToy.GetComponent<BoxCollider>())
		{
			this.catchToy.GetComponent<BoxCollider>().isTrigger = false;
		}
		this.catchToy = null;
	}
}
