// Stand-in for Unity's Camera, Canvas, RectTransformUtility, RenderSettings and Light (not their code):
// nothing is drawn; a camera projects with a 60-degree vertical field of view onto its part (rect) of
// the Screen, lights and canvases keep what is set.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float fieldOfView = 60f;

		static Camera mainCamera;

		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// The camera tagged "MainCamera", else the one on the scene's "Main Camera"; kept while it is
		// shown and enabled.
		public static Camera main
		{
			get
			{
				if (mainCamera != null && mainCamera.enabled && mainCamera.gameObject.activeInHierarchy)
					return mainCamera;
				foreach (GameObject tagged in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = tagged.GetComponent<Camera>();
					if (camera != null)
						return mainCamera = camera;
				}
				GameObject go = GameObject.Find("Main Camera");
				mainCamera = go.GetComponent<Camera>();
				if (mainCamera == null)
					mainCamera = (Camera)go.AddComponent(typeof(Camera));
				// The scene's main camera carries the game's two audio sources (music and effects).
				if (go.placeholder && go.GetComponents<AudioSource>().Length < 2)
					go.AddComponent(typeof(AudioSource));
				return mainCamera;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Rect pixels = pixelRect;
			float tanHalf = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = (position.x - pixels.x) / pixels.width * 2f - 1f;
			float ny = (position.y - pixels.y) / pixels.height * 2f - 1f;
			Quaternion r = transform.rotation;
			Vector3 direction = r * Vector3.forward + r * Vector3.right * (nx * tanHalf * pixels.width / pixels.height) + r * Vector3.up * (ny * tanHalf);
			return new Ray(transform.position, direction.normalized);
		}

		internal Vector2 WorldToScreenPoint(Vector3 position)
		{
			Rect pixels = pixelRect;
			float tanHalf = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Quaternion r = transform.rotation;
			Vector3 d = position - transform.position;
			float z = Vector3.Dot(d, r * Vector3.forward);
			float x = Vector3.Dot(d, r * Vector3.right) / (z * tanHalf * pixels.width / pixels.height);
			float y = Vector3.Dot(d, r * Vector3.up) / (z * tanHalf);
			return new Vector2(pixels.x + (x * 0.5f + 0.5f) * pixels.width, pixels.y + (y * 0.5f + 0.5f) * pixels.height);
		}

		Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}
	}

	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			if (cam == null)
				return new Vector2(worldPoint.x, worldPoint.y);
			return cam.WorldToScreenPoint(worldPoint);
		}
	}

	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public enum LightShadows
	{
		None = 0,
		Hard = 1
	}

	public class Light : Behaviour
	{
		public LightShadows shadows;
		public float intensity = 1f;
		public float range = 10f;
		public float bounceIntensity = 1f;
	}
}
