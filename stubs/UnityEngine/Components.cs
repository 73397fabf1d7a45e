// Stand-in for the Unity engine's built-in components and assets (UnityEngine): colliders as
// axis-aligned boxes, CharacterController, Rigidbody, Physics.Raycast, Renderer and Material,
// Texture, AudioClip and AudioSource, the orthographic Camera and GUITexture. Rendering and sound
// are not done: their state is kept for the scripts to read.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An axis-aligned box: centre and size, both times the object's scale.</summary>
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center, size = Vector3.one;

		internal Vector3 Min { get { return WorldCenter - HalfSize; } }
		internal Vector3 Max { get { return WorldCenter + HalfSize; } }
		Vector3 WorldCenter { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }
		Vector3 HalfSize { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }

		internal static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax, float skin)
		{
			for (int i = 0; i < 3; i++)
				if (aMin[i] >= bMax[i] + skin || aMax[i] <= bMin[i] - skin) return false;
			return true;
		}
	}

	/// <summary>No [Flags]: Sides | Below prints "5".</summary>
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		CollisionFlags mFlags;

		public CharacterController() { size = new Vector3(1, 2, 1); }

		public bool isGrounded { get { return (mFlags & CollisionFlags.Below) != 0; } }

		/// <summary>Moves axis by axis, stopping at the solid colliders of other objects; sends
		/// OnControllerColliderHit for each collider it runs into.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			const float eps = 1e-4f;
			List<Collider> solids = Engine.Colliders().FindAll(c => !c.isTrigger && c.gameObject != gameObject);
			List<Collider> hits = new List<Collider>();
			CollisionFlags flags = CollisionFlags.None;
			Vector3 moved = Vector3.zero;
			for (int axis = 0; axis < 3; axis++)
			{
				float d = motion[axis];
				if (d == 0) continue;
				Vector3 min = Min + moved, max = Max + moved, step = Vector3.zero;
				step[axis] = d;
				foreach (Collider c in solids)
				{
					Vector3 cMin = c.Min, cMax = c.Max;
					if (Overlap(min, max, cMin, cMax, -eps) || !Overlap(min + step, max + step, cMin, cMax, -eps)) continue;
					d = d > 0 ? Mathf.Max(0, Mathf.Min(d, cMin[axis] - max[axis])) : Mathf.Min(0, Mathf.Max(d, cMax[axis] - min[axis]));
					step[axis] = d;
					if (!hits.Contains(c)) hits.Add(c);
					flags |= axis == 1 ? (motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
				}
				moved[axis] = d;
			}
			transform.position = transform.position + moved;
			mFlags = flags;
			foreach (Collider c in hits)
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c, gameObject = c.gameObject, controller = this }, SendMessageOptions.DontRequireReceiver);
			return flags;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public GameObject gameObject;
		public CharacterController controller;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true, isKinematic;
		public Vector3 velocity;

		/// <summary>A force given over one physics step of 0.02 s changes the velocity by force / mass x 0.02.</summary>
		public void AddForce(Vector3 force) { velocity = velocity + force / mass * 0.02f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest collider on a layer in layerMask that the ray meets within maxDistance;
		/// a box the ray starts inside is not hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Engine.Colliders())
			{
				if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
				float near = float.NegativeInfinity, far = maxDistance;
				Vector3 min = c.Min, max = c.Max;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Mathf.Abs(ray.direction[i]) < 1e-7f)
					{
						if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) far = -1;
						continue;
					}
					float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near > far || near < 0 || (found && near >= hitInfo.distance)) continue;
				found = true;
				hitInfo = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
			}
			return found;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	/// <summary>Keeps what would play: the clip, volume, pitch, loop and whether it is playing.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Orthographic, looking along +z from its position.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>The enabled camera tagged "MainCamera" on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.camera;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float PixelWidth { get { return rect.width * Screen.width; } }
		float PixelHeight { get { return rect.height * Screen.height; } }
		float HalfWidth { get { return orthographicSize * PixelWidth / PixelHeight; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(rect.x * Screen.width + PixelWidth * (0.5f + d.x / (2 * HalfWidth)),
				rect.y * Screen.height + PixelHeight * (0.5f + d.y / (2 * orthographicSize)), d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + ((position.x - rect.x * Screen.width) / PixelWidth - 0.5f) * 2 * HalfWidth,
				p.y + ((position.y - rect.y * Screen.height) / PixelHeight - 0.5f) * 2 * orthographicSize, p.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
