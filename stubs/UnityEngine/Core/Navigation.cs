// Stand-in for Unity's engine (not Unity's code): navigation. The navigation mesh covers everything, so
// paths are straight lines and sampled positions are the positions asked about.
using System;

namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position { get; internal set; }
	}

	public sealed class NavMeshPath
	{
		public Vector3[] corners { get; internal set; }

		public NavMeshPath()
		{
			corners = new Vector3[0];
		}
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit();
			hit.position = sourcePosition;
			return true;
		}

		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.corners = new Vector3[] { sourcePosition, targetPosition };
			return true;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		internal bool isStopped;

		public bool Warp(Vector3 newPosition)
		{
			transform.position = newPosition;
			isStopped = false;
			return true;
		}

		// the straight line to the target is all on the mesh, so nothing stops it
		public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
		{
			hit = new NavMeshHit();
			hit.position = targetPosition;
			return false;
		}

		[Obsolete("NavMeshAgent.Stop is obsolete since Unity 5.6; set isStopped = true")]
		public void Stop()
		{
			isStopped = true;
		}
	}
}
