/*
 * Scales the screen resolution down to at most 800 pixels wide and shows a frame-rate readout
 * about once a second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class test0 : MonoBehaviour {
	private Text fpsText;
	private float frameCount;
	private float nextTime;
	public int seed;
	public Material[] mats;
	private int index,state;

	// Use this for initialization
	void Start () {
		// Worked: a width of 1920 gives scale 0.4167, so 1920×1080 becomes 800×450; widths under
		// 800 are capped at scale 1 and kept unchanged.
		float scale = 800.0f / Screen.width;
		if (scale > 1.0f)
			scale = 1.0f;
		int w = (int)(Screen.width * scale);
		int h = (int)(Screen.height * scale);
		Screen.SetResolution (w, h, true);
		fpsText = GameObject.Find ("/Canvas/FPS").GetComponent<Text> ();
		frameCount = 0.0f;
		nextTime = Time.realtimeSinceStartup + 0.5f;
		mats = new Material[5];
	}
	
	// Update is called once per frame
	void Update () {
		frameCount++;
		if (Time.realtimeSinceStartup >= nextTime) {
			fpsText.text = string.Format("{0:f1} fps ",frameCount/(Time.realtimeSinceStartup-nextTime+1));
			frameCount = 0.0f;
			nextTime = Time.realtimeSinceStartup+1.0f;
		}
	}
}
