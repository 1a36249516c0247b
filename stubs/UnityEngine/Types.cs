// Stand-in for the Unity engine's value types, art assets and built-in components: they keep state only; there is
// no rendering, sound or physics.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// Any nonzero length is scaled to 1, whereas Unity returns the zero vector when the length
		/// is below 1e-5.
		/// </summary>
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }
	}

	public struct Matrix4x4
	{
		public Vector3 lossyScale;
		/// <summary>
		/// Only records lossyScale, whereas Unity builds a full scaling matrix whose lossyScale is
		/// read-only.
		/// </summary>
		public static Matrix4x4 Scale(Vector3 vector) { return new Matrix4x4 { lossyScale = vector }; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class AudioClip : Object { }
	public class Texture2D : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class Collider : Component { }
	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	/// <summary>Its screen area is pixelInset; HitTest tells whether a point falls in it.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Keeps which clip plays; Stop is the host's way to let it end.</summary>
	public class Animation : Behaviour
	{
		string playing;
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string animation) { return playing == animation; }
		public void Stop() { playing = null; }
	}
}
