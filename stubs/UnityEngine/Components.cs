// Stand-in for the Unity engine: audio, animation, renderers, particles, cameras and a plain box physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute, isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// PlayOneShot does nothing in this stub, and Play only sets isPlaying, which stays true
		/// until Stop; Unity plays the clip and clears isPlaying when a non-looping clip ends.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AnimationState
	{
		public float time, length;
		public bool loop;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		/// <summary>Asset data the host sets: a clip's length and whether it loops.</summary>
		public void AddClip(string name, float length, bool loop) { states[name] = new AnimationState { length = length, loop = loop }; }
		public AnimationState this[string name] { get { return states.TryGetValue(name, out var s) ? s : null; } }
		public bool isPlaying { get { return playing != null; } }
		public string clip { get { return playing; } }
		/// <summary>
		/// CrossFade switches at once with no blending here, while Unity fades between the clips
		/// over time.
		/// </summary>
		public void CrossFade(string name)
		{
			if (name == playing || !states.ContainsKey(name)) return;
			if (playing != null) states[playing].time = 0;
			playing = name;
		}
		internal void Advance(float dt)
		{
			if (playing == null) return;
			var s = states[playing];
			s.time += dt;
			if (!s.loop && s.time >= s.length) { s.time = 0; playing = null; }
		}
		internal override void Cloned() { states = states.ToDictionary(p => p.Key, p => new AnimationState { length = p.Value.length, loop = p.Value.loop }); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { var g = GameObject.FindGameObjectWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; } }
	}

	public enum RigidbodyConstraints { None, FreezeRotation }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		internal Vector3 start;
		internal List<Collider> touching = new List<Collider>();
		internal override void Cloned() { touching = new List<Collider>(); }
	}

	/// <summary>A box: the transform's position and scale, no rotation.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		/// <summary>Whether the boxes overlap, or come within skin of each other.</summary>
		internal bool Overlaps(Collider o, float skin = 0)
		{
			Vector3 a = transform.position, b = o.transform.position, sa = transform.localScale, sb = o.transform.localScale;
			return Math.Abs(a.x - b.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x) + skin && Math.Abs(a.y - b.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y) + skin && Math.Abs(a.z - b.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z) + skin;
		}
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public Transform transform;
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Transform transform;
		public Collider collider;
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders() { return Engine.SceneObjects().Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToArray(); }
		static IEnumerable<Rigidbody> Bodies() { return Engine.SceneObjects().Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToArray(); }

		/// <summary>The nearest box the ray meets within maxDistance; a ray starting inside a box does not hit it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (var c in Colliders())
			{
				Vector3 p = c.transform.position, s = c.transform.localScale;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { p.x - Math.Abs(s.x) / 2, p.y - Math.Abs(s.y) / 2, p.z - Math.Abs(s.z) / 2 }, hi = { p.x + Math.Abs(s.x) / 2, p.y + Math.Abs(s.y) / 2, p.z + Math.Abs(s.z) / 2 };
				float tmin = 0, tmax = maxDistance;
				bool inside = true, miss = false;
				for (int i = 0; i < 3; i++)
				{
					if (o[i] <= lo[i] || o[i] >= hi[i]) inside = false;
					if (Math.Abs(dir[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) miss = true; continue; }
					float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
				}
				if (inside || miss || tmin > tmax || tmin >= best) continue;
				best = tmin;
				hitInfo = new RaycastHit { distance = tmin, point = origin + d * tmin, transform = c.transform, collider = c };
			}
			return best < float.MaxValue;
		}

		internal static void Begin() { foreach (var rb in Bodies()) rb.start = rb.transform.position; }

		/// <summary>Moves each body by its velocity; one that ends overlapping a solid box goes back to where the step began.</summary>
		internal static void Step()
		{
			foreach (var rb in Bodies())
			{
				if (rb.destroyed || rb.gameObject.destroyed) continue;
				// No gravity here: a body moves only by its velocity, unlike Unity, where a
				// Rigidbody falls under gravity by default.
				rb.transform.position += rb.velocity * 0.02f;
				var own = rb.GetComponent("Collider") as Collider;
				if (own == null) continue;
				var others = Colliders().Where(c => c.transform.root != rb.transform.root && c.Overlaps(own)).ToList();
				if (others.Any(c => !c.isTrigger)) rb.transform.position = rb.start;
				// Only Enter messages are sent in this stub; Unity also sends the Stay and Exit
				// collision and trigger messages.
				foreach (var c in others.Where(c => !rb.touching.Contains(c)).ToList())
				{
					if (c.isTrigger) { if (!c.Overlaps(own)) continue; Send(rb.gameObject, "OnTriggerEnter", c); Send(c.gameObject, "OnTriggerEnter", own); }
					else
					{
						Vector3 v = rb.velocity - (c.rigidbody != null ? c.rigidbody.velocity : Vector3.zero);
						Send(rb.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = v, transform = c.transform });
						Send(c.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = v, transform = rb.transform });
					}
				}
				// a contact lasts while the boxes touch: a body resting on the ground keeps it
				rb.touching = others.Where(c => !c.isTrigger || c.Overlaps(own)).Union(rb.touching.Where(c => c && c.Overlaps(own, 0.1f))).ToList();
			}
		}
		static void Send(GameObject g, string message, object arg) { if (!g.destroyed) g.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver); }
	}
}
