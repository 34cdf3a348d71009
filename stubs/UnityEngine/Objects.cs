// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, MonoBehaviour and
// the built-in components that the game's scripts use (Collider, Rigidbody, Camera, Animation, AudioSource,
// Renderer), with Unity's behaviour where the scripts rely on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Models Unity's object graph with plain lists: each GameObject joins EngineLoop's object list
	/// and keeps its own components, which the lookups here scan.
	/// </summary>
	public class Object
	{
		string ownName;
		internal bool destroyed;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		/// Unity's null: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// Carried out at the end of the frame.
		public static void Destroy(Object o) { if ((object)o != null) EngineLoop.toDestroy.Add(o); }

		public static Object[] FindObjectsOfType(Type type)
		{
			IEnumerable<Object> all = type.IsAssignableFrom(typeof(GameObject))
				? EngineLoop.objects : EngineLoop.objects.SelectMany(g => g.components).Where(type.IsInstanceOfType);
			Object[] found = all.Where(o => !o.destroyed).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineLoop.objects.Add(this);
		}

		public static GameObject Find(string name) { return EngineLoop.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that no live object has gives null here, where Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return EngineLoop.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineLoop.Live().Where(g => g.tag == tag).ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// As Unity's: [RequireComponent] types are added first, null GUIStyle fields are filled as the
		/// serializer does, and Awake runs at once.
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null) AddComponent(req.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
			components.Add(c);
			// Only Awake is sent; Unity also calls OnEnable next on an active object.
			EngineLoop.Send(c, "Awake");
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponentsInChildren(Type type)
		{
			// Takes only the first match on each object, where Unity returns every match.
			return SelfAndDescendants().Select(g => g.GetComponent(type)).Where(c => c != null).ToArray();
		}

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in transform.children)
				foreach (GameObject g in child.gameObject.SelfAndDescendants()) yield return g;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type).FirstOrDefault(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public enum Space { World, Self }

	/// Position and rotation are world values composed from the parents'.
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
			// World scale is not kept: localScale stays as it was, unlike Unity.
			if (worldPositionStays) { position = pos; rotation = rot; }
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, d = Quaternion.Inverse(parent.rotation) * (value - parent.position);
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// In the object's own axes, as Unity's default.
		public void Translate(Vector3 v) { position = position + rotation * v; }

		public void Rotate(Vector3 euler, Space space)
		{
			rotation = space == Space.World ? Quaternion.Euler(euler) * rotation : rotation * Quaternion.Euler(euler);
		}

		public Matrix4x4 worldToLocalMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale).inverse; } }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { EngineLoop.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	/// A box of the given size around the object's position; OnTriggerEnter goes to both objects when
	/// two colliders start to overlap and one is a trigger.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision { public ContactPoint[] contacts = new ContactPoint[0]; }

	/// Its velocity moves the object each frame; AddForce changes the velocity as Unity's force mode does.
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1;
		/// <summary>
		/// Velocity changes at once by force times deltaTime over mass; Unity applies the force at
		/// the next physics step using fixedDeltaTime.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * (Time.deltaTime / mass); }
	}

	public class Camera : Component
	{
		/// <summary>
		/// The aspect stays 4:3 at any screen size; Unity's camera takes it from the screen.
		/// </summary>
		public Matrix4x4 projectionMatrix = Matrix4x4.Perspective(60, 4f / 3, 0.3f, 1000);

		/// Camera space looks down -z, as Unity's (OpenGL) convention.
		public Matrix4x4 worldToCameraMatrix
		{
			get { Matrix4x4 flip = Matrix4x4.identity; flip[2, 2] = -1; return flip * transform.worldToLocalMatrix; }
		}
	}

	public enum PlayMode { StopSameLayer, StopAll }

	/// Remembers the clip that plays.
	public class Animation : Component
	{
		public string playingClip;
		/// <summary>
		/// Returns true for any name; Unity returns false when the clip cannot be played.
		/// </summary>
		public bool Play(string clip) { playingClip = clip; return true; }
		public bool Play(string clip, PlayMode mode) { return Play(clip); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool mute;
		public bool isPlaying = true;
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Does nothing; Unity plays the clip from a temporary object at that point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
