// Stand-in for Unity's Animator (not its code): a plain state holder. It keeps its parameters, the
// state last cross-faded or triggered (a triggered one plays a 1 s clip, then goes back to idle), the IK
// and look-at values set on it; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarIKGoal
	{
		LeftFoot = 0,
		RightFoot = 1,
		LeftHand = 2,
		RightHand = 3
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		public bool IsName(string name)
		{
			return stateName != null && (stateName == name || name.EndsWith("." + stateName));
		}
	}

	// the transition in progress, "from -> to", while a cross-fade lasts
	public struct AnimatorTransitionInfo
	{
		internal string transitionName;

		public bool IsName(string name)
		{
			return transitionName != null && transitionName == name;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		string state;
		string previousState;
		float transitionEnd;
		float clipEnd;
		Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
		Dictionary<AvatarIKGoal, Quaternion> ikRotations = new Dictionary<AvatarIKGoal, Quaternion>();
		Dictionary<AvatarIKGoal, float> ikPositionWeights = new Dictionary<AvatarIKGoal, float>();
		Dictionary<AvatarIKGoal, float> ikRotationWeights = new Dictionary<AvatarIKGoal, float>();
		Vector3? lookAtPosition;
		float lookAtWeight;
		Vector3? body;

		public float speed = 1f;
		public bool applyRootMotion;

		// a copy keeps its own values
		internal override void ResetForCopy(GameObject owner)
		{
			base.ResetForCopy(owner);
			bools = new Dictionary<string, bool>(bools);
			floats = new Dictionary<string, float>(floats);
			ints = new Dictionary<string, int>(ints);
			ikPositions = new Dictionary<AvatarIKGoal, Vector3>(ikPositions);
			ikRotations = new Dictionary<AvatarIKGoal, Quaternion>(ikRotations);
			ikPositionWeights = new Dictionary<AvatarIKGoal, float>(ikPositionWeights);
			ikRotationWeights = new Dictionary<AvatarIKGoal, float>(ikRotationWeights);
		}

		public Vector3 bodyPosition
		{
			get { return body ?? transform.position; }
			set { body = value; }
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public void SetInteger(string name, int value)
		{
			ints[name] = value;
		}

		/// <summary>
		/// Unlike Unity, where a trigger only sets a parameter for the controller's transitions,
		/// this stub cross-fades straight to a state of that name and ends it after a 1 s clip.
		/// </summary>
		public void SetTrigger(string name)
		{
			CrossFade(name, 0.25f);
			clipEnd = Time.time + 1f;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			previousState = state;
			state = stateName;
			transitionEnd = Time.time + transitionDuration;
			clipEnd = 0f;
		}

		// the triggered state's clip has ended: back to idle
		void Settle()
		{
			if (clipEnd <= 0f || Time.time < clipEnd)
				return;
			previousState = state;
			state = "idle";
			transitionEnd = clipEnd + 0.25f;
			clipEnd = 0f;
		}

		/// <summary>
		/// The layer index is ignored; Unity reports each layer's own state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Settle();
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.stateName = state;
			return info;
		}

		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex)
		{
			Settle();
			AnimatorTransitionInfo info = new AnimatorTransitionInfo();
			if (previousState != null && Time.time < transitionEnd)
				info.transitionName = previousState + " -> " + state;
			return info;
		}

		public Vector3 GetIKPosition(AvatarIKGoal goal)
		{
			Vector3 position;
			if (ikPositions.TryGetValue(goal, out position))
				return position;
			// With no goal set, this stub gives the object's position, not the goal from the
			// current pose as Unity does.
			return transform.position;
		}

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition)
		{
			ikPositions[goal] = goalPosition;
		}

		public void SetIKPositionWeight(AvatarIKGoal goal, float value)
		{
			ikPositionWeights[goal] = value;
		}

		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation)
		{
			ikRotations[goal] = goalRotation;
		}

		public void SetIKRotationWeight(AvatarIKGoal goal, float value)
		{
			ikRotationWeights[goal] = value;
		}

		public void SetLookAtPosition(Vector3 lookAtPosition)
		{
			this.lookAtPosition = lookAtPosition;
		}

		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight)
		{
			// Only the overall weight is kept; the body, head, eyes and clamp weights are ignored,
			// unlike Unity.
			lookAtWeight = weight;
		}
	}
}
