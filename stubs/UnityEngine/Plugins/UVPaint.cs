// Stand-in for the UV decal-painting plug-in the game used for blood stains (not its code): it keeps
// the decals painted on each object, and FullRestore clears them. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public static class UVPaint
{
	class Decal
	{
		public Vector3 position;
		public Quaternion rotation;
		public Texture2D texture;
	}

	static Dictionary<GameObject, List<Decal>> decals = new Dictionary<GameObject, List<Decal>>();

	public static void Create(GameObject target, Vector3 position, Quaternion rotation, Texture2D texture)
	{
		List<Decal> list;
		if (!decals.TryGetValue(target, out list))
		{
			list = new List<Decal>();
			decals[target] = list;
		}
		list.Add(new Decal { position = position, rotation = rotation, texture = texture });
	}

	public static void FullRestore(GameObject target)
	{
		decals.Remove(target);
	}
}
