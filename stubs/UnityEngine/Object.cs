// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the members src/ calls. Not Unity: a plain world in memory that
// Engine drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		string objectName;

		public virtual string name { get => objectName; set => objectName = value; }

		public override string ToString() => name;

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.dead, bNull = b is null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => o != null;

		public override bool Equals(object other) => ReferenceEquals(this, other);

		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Unlike Unity, which also copies the original's rotation and, given a component, clones
		/// its GameObject and returns the matching component, this sets identity rotation and casts
		/// to GameObject, so a component argument throws InvalidCastException.
		/// </summary>
		public static Object Instantiate(Object original) => Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Enter(copy);
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			if (o != null)
				Engine.destroying.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Transform t = o is Component c ? c.transform : ((GameObject)o).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Object[] typed = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return typed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, kept;
		bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject gameObject => this;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (inScene)
				Engine.Enter(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public Collider2D collider2D => GetComponent<Collider2D>();

		public Renderer renderer => GetComponent<Renderer>();

		public void SetActive(bool value)
		{
			active = value;
			if (value && inScene && activeInHierarchy)
				Engine.Wake(this);
		}

		public T GetComponent<T>() where T : class => components.FirstOrDefault(c => !c.dead && c is T) as T;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => !c.dead && need.type.IsInstanceOfType(c)))
					AddComponent(need.type);
			Component component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			if (inScene && activeInHierarchy)
				Engine.Wake(this);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public void SendMessage(string methodName) => SendMessage(methodName, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, null) && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("Error: SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();

		// A field-for-field copy with its children; references to other objects are kept.
		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name, false) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			// Unity points references to objects inside the copied hierarchy at their copies; here
			// each component is a MemberwiseClone, so such references still point at the
			// originals.
			foreach (Component c in components.Where(c => !c.dead && !(c is Transform)))
				copy.Attach(c.Copy());
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public Collider2D collider2D => gameObject.collider2D;

		public Renderer renderer => gameObject.renderer;

		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);

		internal virtual Component Copy()
		{
			Component copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour b)
				b.awoken = b.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Quaternion rotation { get; set; } = Quaternion.identity;

		// World position: the parent's position plus localPosition (no rotation or scale).
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Transform parent
		{
			get => parentTransform;
			// Unity's parent setter keeps the world position and adjusts the local one; this one
			// keeps localPosition, so position shifts by the new parent's position.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.clock + time, -1));

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.clock + time, repeatRate));

		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);

		/// <summary>
		/// Unity returns a Coroutine that StopCoroutine can take; this returns nothing.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Coroutine(this, routine));
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
