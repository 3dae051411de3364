// Stand-in for the game's prefabs (not the game's assets): the parts of a prefab that the game's code relies
// on without asking for them, given to the blank prefab that Resources.Load makes. The stand-in cannot see the
// game's assembly, so its behaviours are named by class and found among the loaded assemblies (Host.Class).
using System;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	internal static class Prefabs
	{
		// the characters Main spawns (Main.Spawning.cs, spawn), and the ones of them the player is
		const string Characters = "^Yandere/(npc|f02_h_tomoka|f05_h_satomi|m01_h_satosi|p_Naoko|p_Sakura|sakura|naoko)$";
		const string Players = "^Yandere/(f02_h_tomoka|f05_h_satomi|m01_h_satosi|p_Naoko|p_Sakura)$";

		// prefab path (a pattern), then what the prefab holds
		static readonly Part[] table =
		{
			// Character: stands on the controller's standing values (Assets/Scripts/Yandere/Character.cs: height 1.2, center 0.6), so `dis < 1` reaches
			new Part(Characters, p => { CharacterController c = (CharacterController)Add(p, "", "CharacterController"); c.height = 1.2f; c.center = new Vector3(0f, 0.6f, 0f); }),
			// attack: a kick hurts only when the right foot's trigger meets a body (attack.OnTriggerEnter)
			new Part(Players, p => { Add(p, "RightFoot", "attack"); Trigger(p, "RightFoot", 0.3f, new Vector3(0f, 0.3f, 0.3f)); }),
			// ball2: a thrown knife, an arrow or a caught ball hits only a trigger on the body (ball2.OnTriggerEnter)
			new Part(Characters, p => Trigger(p, "Body", 0.3f, new Vector3(0f, 0.9f, 0f))),
			// itemGetter: the player's pick-up sensor, the only setter of pickupItem (itemGetter.OnTriggerStay)
			new Part(Players, p => { Add(p, "itemGetter", "itemGetter"); Trigger(p, "itemGetter", 0.6f, new Vector3(0f, 0.6f, 0.3f)); }),
			// fire: the spray can's and the flame gun's fire burns whom it touches (fire.OnTriggerEnter)
			new Part("^fire$", p => { Add(p, "", "fire"); Trigger(p, "", 0.5f, Vector3.zero); }),
			// bullet2: a rocket explodes on what it meets (bullet2.OnTriggerEnter)
			new Part("^Rocket$", p => { Add(p, "", "bullet2"); Trigger(p, "", 0.2f, Vector3.zero); }),
			// fish: the sea's fish that Main spawns swim (Yandere/Main.GameLoop.cs)
			new Part("^foods/(Tuna|Shark|Orca|Dolphin|Turtle)$", p => Add(p, "", "fish")),
			// fastFood: an ingredient put on the tray settles on it (Assets/Scripts/Yandere/Character.cs, fastFood.Update)
			new Part("^fastFood/(?!tray$)", p => Add(p, "", "fastFood")),
			// bullet: a shot moves, so it meets windows and mines on its way (bullet.OnTriggerEnter)
			new Part("^Bullet$", p => ((Rigidbody)Add(p, "", "Rigidbody")).isKinematic = true),
			// esa: the goat's mouth eats the feed whose part named esa it meets (esa.OnTriggerEnter)
			new Part("^feed$", p => Trigger(p, "esa", 0.1f, Vector3.zero)),
			// trump: the card game's player picks a card in her hand by a ray that hits its slot (trump.selectCard)
			new Part("^trump2/CardPos$", p => ((BoxCollider)Add(p, "", "BoxCollider")).size = new Vector3(0.06f, 0.09f, 0.01f)),
			// desk: the player puts what she holds into a student's desk through its part schoolDesk (Assets/Scripts/Yandere/Character.cs),
			// which her owner finds at her seat (Yandere/Character.cs, stateGetItemFromDesk); a trigger small enough to miss the spawn
			new Part("^desk02$", p => { Add(p, "", "desk"); Trigger(p, "schoolDesk", 0.03f, new Vector3(0f, 0.14f, 0f)); }),
		};

		class Part
		{
			public readonly Regex path;
			public readonly Action<GameObject> make;

			public Part(string path, Action<GameObject> make)
			{
				this.path = new Regex(path);
				this.make = make;
			}
		}

		// called by Resources.Load when it makes the blank prefab of that path
		internal static void Fill(string path, GameObject prefab)
		{
			foreach (Part part in table)
				if (part.path.IsMatch(path))
					part.make(prefab);
		}

		// a component by class name (an engine type or a game behaviour) on the prefab or on its child
		static Component Add(GameObject prefab, string child, string className)
		{
			GameObject go = child.Length == 0 ? prefab : prefab.transform.Find(child).gameObjectValue;
			return World.Add(go, Host.Class(className));
		}

		static void Trigger(GameObject prefab, string child, float radius, Vector3 center)
		{
			SphereCollider c = (SphereCollider)Add(prefab, child, "SphereCollider");
			c.isTrigger = true;
			c.radius = radius;
			c.center = center;
		}
	}
}
