// Stand-in for the Unity engine: objects, the scene and the player loop, written from what the game's
// scripts call. It keeps state that can be read back; it renders nothing, simulates no real physics
// and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("player")]
[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object equals null and tests false, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		// Takes effect at the end of the frame, with the object's children.
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.Live().SelectMany(go => go.components.Cast<Object>().Prepend(go)).Where(type.IsInstanceOfType).ToArray();
			var typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}

		// Copies the whole hierarchy with its components; references into the original point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// The cast makes Instantiate throw when given a component, unlike Unity, which copies
			// that component's object and returns the copied component.
			var copy = Copy(((GameObject)original).transform, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var c in copy.GetComponentsInChildren(typeof(Component))) Relink(c, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(Transform from, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(from.name) { tag = from.gameObject.tag };
			go.transform.Attach(parent);
			go.transform.localPosition = from.localPosition;
			go.transform.localRotation = from.localRotation;
			go.transform.localScale = from.localScale;
			map[from.gameObject] = go;
			map[from] = go.transform;
			foreach (var c in from.gameObject.components.Where(c => !(c is Transform)))
			{
				// The clone copies every field, private and unserialized ones too, whereas Unity's
				// Instantiate copies only serialized fields.
				var clone = c.Clone();
				clone.gameObject = go;
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (var child in from.children) Copy(child, go.transform, map);
			return go;
		}

		static void Relink(Component c, Dictionary<Object, Object> map)
		{
			for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = field.GetValue(c);
					if (value is Object[] array)
					{
						array = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++) array[i] = Mapped(array[i], map);
						field.SetValue(c, array);
					}
					else if (value is Object o) field.SetValue(c, Mapped(o, map));
				}
		}

		static Object Mapped(Object o, Dictionary<Object, Object> map)
		{
			return !ReferenceEquals(o, null) && map.TryGetValue(o, out var copy) ? copy : o;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		// A prefab and its children stay out of the scene: they don't run and aren't found.
		internal bool prefab;
		/// <summary>
		/// Any string is accepted as a tag, unlike Unity, which throws when a tag that isn't
		/// defined is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		internal T Get<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type)
		{
			return components.Where(type.IsInstanceOfType).Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren(type))).ToArray();
		}

		public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
		public Renderer renderer { get { return Get<Renderer>(); } }
		public AudioSource audio { get { return Get<AudioSource>(); } }
		public Animation animation { get { return Get<Animation>(); } }
		public ParticleSystem particleSystem { get { return Get<ParticleSystem>(); } }

		// By name, or by a path a/b/c of names from parent to child.
		public static GameObject Find(string name)
		{
			var path = name.Split('/');
			return Engine.Live().FirstOrDefault(go =>
			{
				var t = go.transform;
				for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.name != path[i]) return false;
				return true;
			});
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Light light { get { return gameObject.Get<Light>(); } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public override string ToString() { return GetType().Name; }
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Start(this, routine); }
	}

	// Position is the parent's position plus the local one; rotation and scale don't move children.
	public class Transform : Component
	{
		Transform parentTransform;
		Quaternion local = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		internal void Attach(Transform parent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
		}

		public Transform parent
		{
			get { return parentTransform; }
			// World position and rotation are kept but scale is not, unlike Unity, whose parent
			// setter keeps the world scale as well.
			set { var p = position; var r = rotation; Attach(value); position = p; rotation = r; }
		}
		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}
		// Kept normalised, as Unity does.
		public Quaternion localRotation { get { return local; } set { local = value.normalized; } }
		public Quaternion rotation
		{
			get { return parentTransform is null ? local : parentTransform.rotation * local; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public void Rotate(Vector3 eulerAngles) { localRotation = local * Quaternion.Euler(eulerAngles); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	// The player loop. A frame: Start for new behaviours, FixedUpdate, the physics step, the pointer's
	// messages, Update, coroutines, OnGUI, then the destroys.
	static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float time; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static int frame;
		internal static bool quit;

		internal static void Reset()
		{
			objects.Clear(); doomed.Clear(); routines.Clear(); started.Clear(); touching.Clear();
			frame = 0;
			quit = false;
			Input.Clear();
		}

		static bool InScene(GameObject go)
		{
			var t = go.transform;
			while (t.parent is not null) t = t.parent;
			return go && !t.gameObject.prefab;
		}
		internal static List<GameObject> Live() { return objects.Where(InScene).ToList(); }
		static List<MonoBehaviour> Behaviours() { return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList(); }

		// Awake and Main, when the scene loads or the object is instantiated.
		internal static void Load() { foreach (var go in Live().Where(go => go.transform.parent is null)) Wake(go); }
		internal static void Wake(GameObject go)
		{
			foreach (var b in go.GetComponentsInChildren(typeof(MonoBehaviour)))
			{
				Send((MonoBehaviour)b, "Awake");
				Send((MonoBehaviour)b, "Main");
			}
		}

		// Calls a message by name, public or not; what it throws is printed and the loop goes on.
		internal static object Send(MonoBehaviour b, string message, params object[] args)
		{
			var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { return method?.Invoke(b, args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); return null; }
		}
		static void SendAll(GameObject go, string message, params object[] args)
		{
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
		}

		internal static void Frame()
		{
			frame++;
			// What Start instantiates waits for the next frame.
			var running = Behaviours();
			foreach (var b in running)
				if (started.Add(b) && Send(b, "Start") is IEnumerator routine) Start(b, routine);
			// FixedUpdate runs exactly once a frame here, unlike Unity, which runs it on a fixed
			// time step, zero or more times a frame.
			foreach (var b in running) Send(b, "FixedUpdate");
			Step();
			var hit = Input.Hit();
			if (hit && Input.touchCount > 0)
			{
				var phase = Input.GetTouch(0).phase;
				SendAll(hit.gameObject, phase == TouchPhase.Began ? "OnMouseDown" : phase == TouchPhase.Ended ? "OnMouseUp" : "OnMouseDrag");
			}
			foreach (var b in running) Send(b, "Update");
			foreach (var r in routines.ToList())
				if (r.frame < frame && Time.time >= r.time - 0.0001f) Next(r);
			foreach (var b in running) Send(b, "OnGUI");
			foreach (var go in doomed.ToList())
			{
				// Destroyed behaviours get no OnDestroy message here, unlike Unity, which sends
				// it.
				go.transform.Attach(null);
				foreach (Transform t in go.GetComponentsInChildren(typeof(Transform)))
				{
					objects.Remove(t.gameObject);
					t.gameObject.destroyed = true;
					t.gameObject.components.ForEach(c => c.destroyed = true);
				}
			}
			doomed.Clear();
		}

		// Rigidbodies move by their velocity; a trigger box hears of each collider that enters it.
		static void Step()
		{
			var live = Live();
			foreach (var go in live.Where(go => go.rigidbody)) go.transform.position += go.rigidbody.velocity * Time.deltaTime;
			var boxes = live.SelectMany(go => go.components.OfType<BoxCollider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			// Only the trigger's object hears OnTriggerEnter, and no rigidbody is needed. Unity
			// also sends it to the other object, adds OnTriggerStay and OnTriggerExit, and needs a
			// rigidbody on one of the two.
			foreach (var trigger in boxes.Where(b => b.isTrigger))
				foreach (var other in boxes.Where(b => !b.isTrigger && b.gameObject != trigger.gameObject && trigger.Overlaps(b)))
					if (now.Add((trigger, other)) && !touching.Contains((trigger, other))) SendAll(trigger.gameObject, "OnTriggerEnter", other);
			touching = now;
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Next(r);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much game time.
		static void Next(Routine r)
		{
			bool more = false;
			try { more = r.owner && r.body.MoveNext(); }
			catch (Exception e) { Console.WriteLine(e); }
			if (!more) { routines.Remove(r); return; }
			r.frame = frame;
			r.time = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}
	}
}
