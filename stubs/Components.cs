// Stand-in for the Unity engine: the components that the game's scripts use. Each keeps its state so
// that it can be read back; none draws, simulates real physics or makes a sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Moves its object by its velocity each step: no gravity, no collisions.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public override string ToString() { return "Rigidbody velocity " + velocity; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// An axis-aligned box around the object's position; rotation and scale are left out.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			return Math.Abs(a.x - b.x) * 2 <= size.x + other.size.x && Math.Abs(a.y - b.y) * 2 <= size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2 <= size.z + other.size.z;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	// No ground under it; it turns at the rpm that its body's speed gives.
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		/// <summary>
		/// Torque is only stored here and moves nothing, unlike Unity, where motor torque on a
		/// grounded wheel drives its rigidbody.
		/// </summary>
		public float motorTorque;

		public float rpm
		{
			get
			{
				var body = transform;
				while (body && !body.rigidbody) body = body.parent;
				return body ? body.rigidbody.velocity.x / (2 * (float)Math.PI * radius) * 60 : 0;
			}
		}

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			// This always reports no ground with an empty hit, unlike Unity, which fills the hit
			// and returns true while the wheel touches a collider.
			return false;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Texture mainTexture;

		internal Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
		}

		public void SetColor(string name, Color color) { colors[name] = color; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public override string ToString()
		{
			return "texture " + (mainTexture ? mainTexture.name : "none") + string.Concat(colors.Select(c => " " + c.Key + " " + c.Value))
				+ string.Concat(floats.Select(f => string.Format(" {0} {1:0.###}", f.Key, f.Value)));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } }

		// Each copy gets its own materials.
		internal override Component Clone()
		{
			var copy = (Renderer)base.Clone();
			copy.materials = Array.ConvertAll(materials, m => new Material(m));
			return copy;
		}
		public override string ToString() { return "Renderer enabled " + enabled + "; " + string.Join("; ", materials.Select(m => m.ToString())); }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, unlike Unity, where a source that isn't
		/// looping stops by itself at the end of its clip.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public override string ToString()
		{
			return string.Format("AudioSource clip {0}, playing {1}, pitch {2:0.###}, volume {3:0.###}", clip ? clip.name : "none", isPlaying, pitch, volume);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	// Play records the clip; its states are found by name and enumerated.
	public class Animation : Component, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string played;

		internal void Add(params string[] clips) { foreach (var c in clips) states[c] = new AnimationState(); }
		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation)) return false;
			played = animation;
			return true;
		}
		public AnimationState this[string name] { get { return states.GetValueOrDefault(name); } }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }

		internal override Component Clone()
		{
			var copy = (Animation)base.Clone();
			copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { speed = s.Value.speed });
			return copy;
		}
		public override string ToString()
		{
			return "Animation played " + (played ?? "none") + "; " + string.Join(", ", states.Select(s => string.Format("{0} speed {1:0.###}", s.Key, s.Value.speed)));
		}
	}

	public class Light : Component
	{
		public float intensity = 1;
		public Color color = new Color(1, 1, 1, 1);
		public override string ToString() { return string.Format("Light intensity {0:0.###}, color {1}", intensity, color); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public override string ToString() { return "ParticleSystem playing " + isPlaying; }
	}

	// Carries nothing: with no geometry, a ray from the screen hits what the pointer is on.
	public struct Ray { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { collider = Input.Hit() };
			return hitInfo.collider;
		}
	}

	// The camera tagged MainCamera; screen and world points map linearly around its position.
	public class Camera : Component
	{
		const float pixelsPerUnit = 40;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get { return Engine.Live().Where(go => go.tag == "MainCamera").Select(go => go.Get<Camera>()).FirstOrDefault(c => c); }
		}

		// The listener sits on the main camera.
		public override string ToString() { return string.Format("Camera, listener volume {0:0.##}", AudioListener.volume); }

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) / pixelsPerUnit, c.y + (position.y - Screen.height / 2f) / pixelsPerUnit, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3((position.x - c.x) * pixelsPerUnit + Screen.width / 2f, (position.y - c.y) * pixelsPerUnit + Screen.height / 2f, position.z - c.z);
		}
	}
}
