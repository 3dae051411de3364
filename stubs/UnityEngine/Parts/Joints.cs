// Stand-in for Unity's physics joints (not their code): they hold what is set; there is no solver.
namespace UnityEngine
{
	public struct SoftJointLimit
	{
		public float limit;
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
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
