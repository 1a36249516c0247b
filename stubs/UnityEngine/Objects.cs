// Stand-in for the Unity engine: Object, GameObject, components and Transform, with the lifecycle run by EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// Accepts only GameObjects: a Component argument throws InvalidCastException here, whereas
		/// Unity clones the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return EngineHost.Clone((GameObject)original); }

		public static void Destroy(Object obj) { if (obj) EngineHost.doomed.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		public static Object FindObjectOfType(Type type) { return EngineHost.Behaviours<Component>().FirstOrDefault(type.IsInstanceOfType); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public class GameObject : Object
	{
		/// <summary>
		/// This stub accepts any string as a tag, whereas Unity throws when the tag is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		internal bool active = true, kept, asset;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			asset = EngineHost.buildingAsset;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset) EngineHost.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (!asset && activeInHierarchy) EngineHost.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!asset && activeInHierarchy) EngineHost.AwakeTree(this);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		internal IEnumerable<GameObject> Tree(bool activeOnly)
		{
			if (activeOnly && !active) yield break;
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject go in child.gameObject.Tree(activeOnly)) yield return go;
		}

		public T[] GetComponentsInChildren<T>() { return Tree(true).SelectMany(go => go.components).Where(c => c).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (b) EngineHost.Call(b, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return EngineHost.objects.FirstOrDefault(go => go && go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { EngineHost.invokes.Add(Tuple.Create(this, methodName, Time.time + time)); }

		public void StartCoroutine(IEnumerator routine) { EngineHost.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		public Vector3 forward = new Vector3(0, 0, 1);

		public Transform parent
		{
			get { return mParent; }
			// Keeps localPosition, so the world position moves with the new parent, whereas
			// Unity's parent setter keeps the world position.
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			// Adds the parents' positions only, whereas Unity also applies the parents' rotation
			// and scale.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public void LookAt(Transform target) { forward = (target.position - position).normalized; }
	}
}
