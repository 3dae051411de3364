// Stand-in for Unity's physics joints (not their code): they hold what is set; there is no solver, but a
// connected body of another object follows the joint's body, keeping the place it had when connected.
namespace UnityEngine
{
	public struct SoftJointLimit
	{
		public float limit;
	}

	public class Joint : Component
	{
		Rigidbody body;
		Vector3 anchor;

		public Rigidbody connectedBody
		{
			get { return body; }
			set
			{
				body = value;
				if (value != null)
					anchor = transform.InverseTransformPoint(value.transform.position);
			}
		}

		// the connected body's object, with all it is part of, moves so the body stays at the anchor
		internal void Follow()
		{
			if (body == null || body.transform.root == transform.root)
				return;
			body.transform.root.position += transform.TransformPoint(anchor) - body.transform.position;
		}
		public Vector3 axis = new Vector3(1f, 0f, 0f);
		public bool enableCollision;
		public bool enablePreprocessing = true;
	}

	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis = new Vector3(0f, 1f, 0f);
		public SoftJointLimit lowTwistLimit;
		public SoftJointLimit highTwistLimit;
		public SoftJointLimit swing1Limit;
		public SoftJointLimit swing2Limit;
		public bool enableProjection;
	}

	public class FixedJoint : Joint
	{
	}

	public class HingeJoint : Joint
	{
	}
}
