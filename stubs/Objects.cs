// Stand-in for the Unity engine (UnityEngine), part 1: its object model. A plain stand-in, not the
// engine: objects, components and behaviours as the game's scripts use them; Host.cs runs them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null and converts to false.
		static bool Alive (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => Alive (a) ? Alive (b) && ReferenceEquals (a, b) : !Alive (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => Alive (o);
		public override bool Equals (object other) => ReferenceEquals (this, other);
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy (Object obj) => Host.destroyQueue.Add (obj);

		public static void DontDestroyOnLoad (Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;

		public static T FindObjectOfType<T> () where T : Object =>
			Host.Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();

		/// <summary>A copy of the object with copies of its components and their fields, placed there.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components.Where (c => !(c is Transform)))
				copy.components.Add (c.CloneTo (copy));
			Host.Wake (copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Host.Wake (this);
			else if (was && !activeInHierarchy)
				Host.StopCoroutines ();
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (c is Behaviour b && !Host.building && activeInHierarchy)
				Host.Enable (b);
			return c;
		}

		/// <summary>Active objects only.</summary>
		public static GameObject FindGameObjectWithTag (string tag) =>
			Host.Objects.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);

		/// <summary>Calls the method of that name, public or not, on every behaviour of the object.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (var b in GetComponents<Behaviour> ())
				Host.Call (b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal Component CloneTo (GameObject owner)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			if (c is Behaviour b)
				b.awoken = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		bool isEnabled = true;

		/// <summary>Enabling a behaviour on an active object runs its OnEnable.</summary>
		public bool enabled {
			get => isEnabled;
			set {
				bool was = isEnabled;
				isEnabled = value;
				if (value && !was && awoken && gameObject.activeInHierarchy)
					Host.Call (this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) => Host.StartCoroutine (this, routine);

		public Coroutine StartCoroutine (string methodName) =>
			StartCoroutine ((IEnumerator)Host.Method (GetType (), methodName).Invoke (this, null));
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int ranFrame;
		internal bool done;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		/// <summary>This object's and its children's components, active objects only.</summary>
		public T[] GetComponentsInChildren<T> () => InChildren<T> ().ToArray ();

		IEnumerable<T> InChildren<T> () => gameObject.activeInHierarchy
			? gameObject.components.OfType<T> ().Concat (children.SelectMany (c => c.InChildren<T> ()))
			: Enumerable.Empty<T> ();
	}
}
