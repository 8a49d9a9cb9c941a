// Stand-in for the Unity engine: not the engine, only the members that the scripts in src/ and the
// other stand-ins call, plus the frame loop (Engine) that a host drives to run them. Rotations are
// kept as Euler degrees and turn about z only, as in these 2D levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroying;

		public static void Destroy (Object obj)
		{
			if (obj == null || obj.destroying)
				return;
			obj.destroying = true;
			Engine.doomed.Add (obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		readonly Transform trans;

		public GameObject (string name)
		{
			this.name = name;
			trans = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return trans; } }

		public bool activeInHierarchy {
			get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			// Deactivating runs OnDisable, but activating calls no OnEnable here, which Unity
			// does.
			if (!value)
				Engine.Disable (this);
			active = value;
		}

		/// <summary>
		/// Only the whole name matches here; Unity also takes a path through the hierarchy, with a
		/// slash between parent and child names.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		internal Component AddComponent (Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (GetComponent (req.type) == null)
					AddComponent (req.type);
			// Neither Awake nor OnEnable runs as the component is added, unlike Unity; the frame
			// loop calls only Start and Update.
			Component c = (Component)Activator.CreateInstance (type, true);
			c.owner = this;
			components.Add (c);
			return c;
		}

		internal Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		/// <summary>
		/// A name that no component has is skipped silently; by default Unity logs an error when
		/// nothing receives the message.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray ())
				Engine.Call (c, methodName);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field: setting it runs no OnEnable or OnDisable, unlike Unity's
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine co = new Coroutine (this, routine);
			Engine.coroutines.Add (co);
			co.Step ();
			return co;
		}
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal float resumeAt;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Step ()
		{
			if (!routine.MoveNext ()) {
				done = true;
				return;
			}
			// Any value other than WaitForSeconds counts as no wait, null and nested coroutines
			// included; Unity resumes after null on the next frame and after a nested coroutine
			// only when that one ends.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			// This keeps the world position and z angle but leaves localScale as it is; Unity also
			// changes localScale so that the world scale stays the same.
			set {
				Vector3 world = position;
				float angle = eulerAngles.z;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
				eulerAngles = new Vector3 (localRotation.eulerAngles.x, localRotation.eulerAngles.y, angle);
			}
		}

		public int childCount { get { return children.Count; } }

		public Vector3 lossyScale {
			get {
				if (parentTransform == null)
					return localScale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 eulerAngles {
			get {
				Vector3 e = localRotation.eulerAngles;
				return parentTransform == null ? e : new Vector3 (e.x, e.y, e.z + parentTransform.eulerAngles.z);
			}
			set { localEulerAngles = parentTransform == null ? value : new Vector3 (value.x, value.y, value.z - parentTransform.eulerAngles.z); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		Vector3 TransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			return position + Turn (new Vector3 (p.x * s.x, p.y * s.y, p.z * s.z), eulerAngles.z);
		}

		Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 d = Turn (p - position, -eulerAngles.z);
			return new Vector3 (d.x / s.x, d.y / s.y, d.z / s.z);
		}

		static Vector3 Turn (Vector3 v, float degrees)
		{
			double r = degrees * Math.PI / 180;
			float c = (float)Math.Cos (r), s = (float)Math.Sin (r);
			return new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		public void Rotate (Vector3 eulers)
		{
			localEulerAngles = localEulerAngles + eulers;
		}

		public void Translate (Vector3 translation)
		{
			position = position + Turn (translation, eulerAngles.z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0) { }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			Quaternion q;
			q.eulerAngles = new Vector3 (x, y, z);
			return q;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Repeat (float t, float length)
		{
			return t - (float)Math.Floor (t / length) * length;
		}
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Rigidbody : Component { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// With no clip, a sound stays playing until Stop; in Unity a non-looping clip stops by
		/// itself when it ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	public class Material
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector2 GetTextureOffset (string propertyName)
		{
			Vector2 offset;
			offsets.TryGetValue (propertyName, out offset);
			return offset;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			offsets [propertyName] = offset;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
		public Material sharedMaterial;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Screen size and scale are fixed here; in Unity they come from the device screen and the
		/// camera's settings.
		/// </summary>
		public const float width = 960, height = 640, pixelsPerUnit = 100;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera> () != null)
						return go.GetComponent<Camera> ();
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3 (eye.x + (position.x - width / 2) / pixelsPerUnit, eye.y + (position.y - height / 2) / pixelsPerUnit, eye.z + position.z);
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static bool fullScreen = true;
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL (string url)
		{
			// This only prints the address; Unity hands it to the system to open.
			Console.WriteLine ("open URL " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	/// <summary>
	/// The frame loop. The host registers a builder for each level, loads the first, feeds the pointer
	/// and keys, and calls Frame once per fixed step.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static readonly HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static int pendingLevel = -1;
		public static bool quit;
		static GameObject pressed;
		static bool pressStarted, releasing;

		public static void Register (int level, Action build)
		{
			builders [level] = build;
		}

		/// <summary>
		/// Unloads the level that is there (OnDisable on its behaviours) and builds the new one.
		/// </summary>
		public static void LoadLevel (int level)
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					Remove (go);
			objects.Clear ();
			coroutines.Clear ();
			doomed.Clear ();
			touching.Clear ();
			pressed = null;
			builders [level] ();
			Console.WriteLine ("loaded level " + level);
		}

		/// <summary>
		/// An object of the loaded level by name, active or not; null when there is none.
		/// </summary>
		public static GameObject Get (string name)
		{
			return objects.Find (go => go.name == name);
		}

		public static void Press (GameObject target, Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			pressed = target;
			pressStarted = false;
			releasing = false;
		}

		public static void MovePointer (Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
		}

		public static void Release ()
		{
			releasing = true;
		}

		public static void HoldKey (KeyCode key, bool down)
		{
			if (down)
				Input.held.Add (key);
			else
				Input.held.Remove (key);
		}

		public static void Frame ()
		{
			if (pressed != null) {
				// Unity sends these only to objects with a collider under the pointer; here the
				// pressed object gets them whatever it has and wherever the pointer is.
				string message = !pressStarted ? "OnMouseDown" : releasing ? "OnMouseUp" : "OnMouseDrag";
				GameObject target = pressed;
				pressStarted = true;
				if (releasing)
					pressed = null;
				Send (target, message);
			}
			foreach (MonoBehaviour mb in Live ())
				if (!mb.started) {
					mb.started = true;
					Call (mb, "Start");
				}
			foreach (MonoBehaviour mb in Live ())
				if (mb.started)
					Call (mb, "Update");
			foreach (Coroutine co in coroutines.ToArray ())
				if (!co.done && Time.time >= co.resumeAt && Alive (co.owner))
					co.Step ();
			coroutines.RemoveAll (co => co.done || co.owner.destroying || co.owner.gameObject.destroying);
			Triggers ();
			foreach (Object obj in doomed.ToArray ())
				Remove (obj);
			doomed.Clear ();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel (level);
			}
			Time.time += Time.deltaTime;
		}

		static bool Alive (Behaviour b)
		{
			return !b.destroying && !b.gameObject.destroying && b.enabled && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Live ()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				foreach (Component c in go.components.ToArray ()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && Alive (mb))
						live.Add (mb);
				}
			return live;
		}

		static void Send (GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is Behaviour && Alive ((Behaviour)c))
					Call (c, message);
		}

		/// <summary>
		/// Calls a method with no parameters by name, public or not, looking in base classes too.
		/// </summary>
		internal static void Call (Component target, string methodName)
		{
			// A message method that returns IEnumerator, such as IEnumerator Start, only builds
			// its iterator here, so its body never runs; Unity starts such a method as a
			// coroutine.
			MethodInfo method = Find (target.GetType (), methodName, Type.EmptyTypes);
			if (method != null)
				method.Invoke (method.IsStatic ? null : target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		static MethodInfo Find (Type type, string methodName, Type[] parameters)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (methods.TryGetValue (key, out method))
				return method;
			for (Type t = type; t != null && method == null; t = t.BaseType)
				method = t.GetMethod (methodName, flags, null, parameters, null);
			return methods [key] = method;
		}

		/// <summary>
		/// OnDisable on the enabled behaviours of an active object and its children; their coroutines end.
		/// </summary>
		internal static void Disable (GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray ())
				if (c is Behaviour && ((Behaviour)c).enabled)
					Call (c, "OnDisable");
			coroutines.RemoveAll (co => co.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray ())
				Disable (child.gameObject);
		}

		static void Remove (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) {
				Disable (go);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove (go.transform);
				Drop (go);
				return;
			}
			Component c = (Component)obj;
			if (c is Behaviour && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy)
				Call (c, "OnDisable");
			c.destroying = true;
			c.gameObject.components.Remove (c);
		}

		static void Drop (GameObject go)
		{
			go.destroying = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children)
				Drop (child.gameObject);
		}

		/// <summary>
		/// OnTriggerEnter on both objects when two box colliders begin to overlap and one of them has a
		/// Rigidbody.
		/// </summary>
		static void Triggers ()
		{
			List<BoxCollider> boxes = new List<BoxCollider> ();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is BoxCollider && !c.destroying && !go.destroying && go.activeInHierarchy)
						boxes.Add ((BoxCollider)c);
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes [i], b = boxes [j];
					// No trigger flag is needed here; in Unity boxes raise OnTriggerEnter only
					// when at least one is marked as a trigger, and otherwise they collide.
					if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody> () == null && b.GetComponent<Rigidbody> () == null) || !Overlap (a, b))
						continue;
					Tuple<BoxCollider, BoxCollider> key = Tuple.Create (a, b);
					now.Add (key);
					if (touching.Contains (key))
						continue;
					foreach (Component c in a.gameObject.components.ToArray ())
						if (c is MonoBehaviour && Alive ((Behaviour)c))
							Trigger (c, b);
					foreach (Component c in b.gameObject.components.ToArray ())
						if (c is MonoBehaviour && Alive ((Behaviour)c))
							Trigger (c, a);
				}
			touching.Clear ();
			touching.UnionWith (now);
		}

		static void Trigger (Component target, Collider other)
		{
			MethodInfo method = Find (target.GetType (), "OnTriggerEnter", new Type[] { typeof(Collider) });
			if (method != null)
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, new object[] { other }, null);
		}

		static bool Overlap (BoxCollider a, BoxCollider b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position;
			Vector3 sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			return Math.Abs (pa.x - pb.x) * 2 < Math.Abs (a.size.x * sa.x) + Math.Abs (b.size.x * sb.x)
				&& Math.Abs (pa.y - pb.y) * 2 < Math.Abs (a.size.y * sa.y) + Math.Abs (b.size.y * sb.y)
				&& Math.Abs (pa.z - pb.z) * 2 < Math.Abs (a.size.z * sa.z) + Math.Abs (b.size.z * sb.z);
		}
	}
}
