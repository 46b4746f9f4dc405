// Stand-in for the Unity engine: the built-in components and assets the scripts use, as plain state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public bool richText;
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Rect pixelInset;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("sound: " + clip.name);
		}

		public void Stop() { isPlaying = false; }
	}

	public class Collider : Component
	{
	}

	/// A box around the object's world position.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		/// <summary>
		/// An axis-aligned test on world positions and raw size; unlike Unity, center, scale and
		/// rotation play no part.
		/// </summary>
		internal bool Overlaps(BoxCollider o)
		{
			Vector3 d = transform.position - o.transform.position;
			return Mathf.Abs(d.x) * 2f < size.x + o.size.x && Mathf.Abs(d.y) * 2f < size.y + o.size.y && Mathf.Abs(d.z) * 2f < size.z + o.size.z;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, while Unity returns null when no shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, object> values = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string name, Color c) { values[name] = c; }
		public Color GetColor(string name) { object c; return values.TryGetValue(name, out c) ? (Color)c : Color.white; }
		public void SetFloat(string name, float f) { values[name] = f; }
	}

	public class Font : Object
	{
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}
}
