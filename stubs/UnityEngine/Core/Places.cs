// Stand-in for the game's scene (not the game's assets): where a few of its objects stand. A blank placeholder
// stands at the origin, where the cast spawns (/WayPoint/SpawnP); the objects below act by themselves on whoever
// comes near, so each has a place of its own, away from the spawn and from each other, as in the game's scene.
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Places
	{
		// scene path, then where the object stands
		static readonly Dictionary<string, Vector3> table = new Dictionary<string, Vector3>
		{
			// Main.krutil, the ride: the player within 2 m of it boards it and takes everyone within 5 m along (Yandere.Character.cs)
			{ "/krutil", new Vector3(-60f, 0f, 60f) },
			// the zombies' spawn points: zombies appear there (Yandere_Assets/Scripts/Yandere/Main.cs, Main.Spawning.cs)
			{ "/WayPoint/SpawnZ", new Vector3(90f, 0f, -60f) },
			{ "/WayPoint/SpawnZ2", new Vector3(-90f, 0f, -60f) },
			// and ten more when the player comes within 1 m of the third (Assets/Scripts/Yandere/Character.cs)
			{ "/WayPoint/SpawnZ3", new Vector3(0f, 0f, -110f) },
		};

		// called by World when it makes the blank placeholder of a scene object
		internal static void Put(Transform t)
		{
			string path = "";
			for (Transform p = t; p != null; p = p.parentValue)
				path = "/" + p.gameObjectValue.name + path;
			Vector3 place;
			if (table.TryGetValue(path, out place))
				t.position = place;
		}
	}
}
