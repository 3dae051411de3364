/*
 * Spins two child parts each frame about their local z axis, using a per-frame step angle that
 * grows by 0.3 per second and wraps at 360.
 */
using UnityEngine;

public class bikeTear : MonoBehaviour {

	GameObject zenrin, pedal, handle;

	float angle;

	// Use this for initialization
	void Start () {
		zenrin = FindDeep(gameObject, "Cylinder098");
		pedal = FindDeep(gameObject, "PedalPivot");
		handle = FindDeep(gameObject, "HandleSet");
	}
	
	// Update is called once per frame
	void Update () {
		zenrin.transform.Rotate(new Vector3(0, 0, angle));
		pedal.transform.Rotate(new Vector3(0, 0, angle));
		angle += Time.deltaTime * 0.3f;
		if (angle >= 360) angle -= 360;
	}

	/// <summary>
	/// Returns the first transform in the hierarchy, this object included, whose name contains the
	/// given text, or null if there is none.
	/// </summary>
	GameObject FindDeep(GameObject self, string name)
	{
		Transform[] result = self.GetComponentsInChildren<Transform>();
		
		foreach (var item in result)
		{
			if (item.name.IndexOf(name) >= 0)
			{
				return item.gameObject;
			}
		}
		
		return null;
	}


}
