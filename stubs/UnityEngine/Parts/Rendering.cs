// Stand-in for Unity's rendering types (not their code): colours, shaders, materials, meshes,
// renderers, particles, text meshes and text assets are plain holders of what is set; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color
	{
		internal float r;
		internal float g;
		internal float b;
		internal float a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1f;
		}

		internal Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		// Shaders are found by name; each name is one shader.
		public static Shader Find(string name)
		{
			Shader shader;
			if (!shaders.TryGetValue(name, out shader))
			{
				shader = new Shader();
				shader.name = name;
				shaders[name] = shader;
			}
			return shader;
		}
	}

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Shader shader;
		public Texture mainTexture;

		public void SetFloat(string name, float value)
		{
			// copied on write: a cloned material does not share its values with the original
			floats = new Dictionary<string, float>(floats);
			floats[name] = value;
		}
	}

	public class Mesh : Object
	{
		Dictionary<int, List<Vector2>> uvs = new Dictionary<int, List<Vector2>>();

		public void GetUVs(int channel, List<Vector2> uvs)
		{
			uvs.Clear();
			List<Vector2> kept;
			if (this.uvs.TryGetValue(channel, out kept))
				uvs.AddRange(kept);
		}

		public void SetUVs(int channel, List<Vector2> uvs)
		{
			// copied on write: a cloned mesh does not share its UVs with the original
			this.uvs = new Dictionary<int, List<Vector2>>(this.uvs);
			this.uvs[channel] = new List<Vector2>(uvs);
		}
	}

	public class Renderer : Component
	{
		bool isEnabled = true;
		Material[] kept;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		// A renderer of the scene holds its materials; a blank one holds two blank materials, as many as
		// the game's code indexes.
		Material[] held
		{
			get
			{
				if (kept == null)
				{
					kept = new Material[] { new Material(), new Material() };
					kept[0].name = name;
					kept[1].name = name;
				}
				return kept;
			}
		}

		public Material material
		{
			get { return held.Length > 0 ? held[0] : null; }
			set { held[0] = value; }
		}

		public Material sharedMaterial
		{
			get { return material; }
			set { material = value; }
		}

		// Reading gives a copy of the array; assigning replaces the materials.
		public Material[] materials
		{
			get { return (Material[])held.Clone(); }
			set { kept = (Material[])value.Clone(); }
		}

		public Material[] sharedMaterials
		{
			get { return materials; }
			set { materials = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public enum SkinQuality
	{
		Bone1 = 1,
		Bone2 = 2
	}

	public class SkinnedMeshRenderer : Renderer
	{
		Dictionary<int, float> blendShapeWeights = new Dictionary<int, float>();

		public Mesh sharedMesh;
		public SkinQuality quality;
		public Transform[] bones = new Transform[0];

		// a copy keeps its own weights
		internal override void ResetForCopy(GameObject owner)
		{
			base.ResetForCopy(owner);
			blendShapeWeights = new Dictionary<int, float>(blendShapeWeights);
		}

		public void SetBlendShapeWeight(int index, float value)
		{
			blendShapeWeights[index] = value;
		}
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		float startWidth = 1f;
		float endWidth = 1f;
		Color startColor = Color.white;
		Color endColor = Color.white;

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		[System.Obsolete("LineRenderer.SetVertexCount is obsolete since Unity 5.6; use positionCount")]
		public void SetVertexCount(int count)
		{
			System.Array.Resize(ref positions, count);
		}

		[System.Obsolete("LineRenderer.SetWidth is obsolete since Unity 5.5; use startWidth/endWidth")]
		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		[System.Obsolete("LineRenderer.SetColors is obsolete since Unity 5.5; use startColor/endColor")]
		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}
	}

	public class ParticleSystem : Component
	{
		bool playing;

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class TextAsset : Object
	{
		internal string content = "";

		// A blank text asset, or the text of a file that ships with the game (Resources.Load).
		public string text
		{
			get { return content; }
		}
	}

	public class Sprite : Object
	{
	}
}
