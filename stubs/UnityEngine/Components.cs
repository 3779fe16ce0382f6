// Stand-in for the Unity engine, not Unity itself: the components that src/ uses. They keep
// their state and play, draw or simulate nothing.
using System;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip : Object {
	}

	public class AnimationClip : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public bool playOnAwake;
		public bool loop;
		// The clip that Play started, until Stop.
		public AudioClip playing { get; private set; }
		public bool isPlaying { get { return playing != null; } }

		public void Play () { playing = clip; }
		public void Stop () { playing = null; }
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		public bool isPlaying;

		public void Play () { isPlaying = clip != null; }
	}

	public class ParticleSystem : Component {
		public bool loop = true;
		public bool enableEmission = true;
	}

	public class Light : Behaviour {
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } }
	}

	public class Skybox : Behaviour {
		public Material material;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		// Where it stands on the screen, in pixels up from the bottom left.
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	/// <summary>
	/// An axis-aligned box of the given size around the object's position.
	/// </summary>
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Touches (Collider other) {
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2
				&& Math.Abs(d.z) < (size.z + other.size.z) / 2;
		}

		// Where the ray enters the box, or -1.
		internal float Enter (Ray ray) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float low = transform.position[i] - size[i] / 2, high = low + size[i];
				float o = ray.origin[i], d = ray.direction[i];
				if (d == 0) {
					if (o < low || o > high)
						return -1;
					continue;
				}
				float t1 = (low - o) / d, t2 = (high - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }

		public Collision (Collider other) { collider = other; }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		// The nearest collider of an active object on the ray.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (Collider c in Engine.Colliders()) {
				float t = c.Enter(ray);
				if (t >= 0 && t <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// The plain mapping of this stand-in: 100 screen pixels make one world unit, the centre of the
	/// screen lies on the camera's position, and the camera looks along +z with no perspective.
	/// </summary>
	public class Camera : Behaviour {
		public static Camera main {
			get { return Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return transform.position + new Vector3((position.x - Screen.width / 2f) / 100, (position.y - Screen.height / 2f) / 100, position.z);
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
		}
	}
}
