// Stand-in for the Unity engine's built-in components: Transform, Camera (orthographic), Renderer,
// Collider, GUITexture, AudioSource, and the TextAsset and AudioListener the scripts use. Nothing is drawn
// or heard; AudioListener prints each volume set.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Position and orientation; a child's position follows its parent, with no scale.</summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 right { get; private set; } = new Vector3(1, 0, 0);
		public Vector3 up { get; private set; } = Vector3.up;
		public Vector3 forward { get; private set; } = Vector3.forward;

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 p) { return position + right * p.x + up * p.y + forward * p.z; }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var d = p - position;
			return new Vector3(Vector3.Dot(d, right), Vector3.Dot(d, up), Vector3.Dot(d, forward));
		}

		/// <summary>Turns forward toward the target, with up as close to worldUp as it can be.</summary>
		public void LookAt(Vector3 target, Vector3 worldUp)
		{
			forward = (target - position).normalized;
			right = Vector3.Cross(worldUp, forward).normalized;
			up = Vector3.Cross(forward, right);
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	/// <summary>An orthographic camera: orthographicSize is half the view's height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return transform.TransformPoint(new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z));
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	/// <summary>Its bounds are a box of the given size around the object's position.</summary>
	public class Renderer : Component
	{
		public Vector3 size = Vector3.one;
		public Material material = new Material();
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	/// <summary>Records that it played; no sound is made.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	/// <summary>Plays the speakers' part: each volume a script sets is printed.</summary>
	public static class AudioListener
	{
		static float level = 1;

		public static float volume
		{
			get { return level; }
			set { level = value; System.Console.WriteLine("Volume: " + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}
}
