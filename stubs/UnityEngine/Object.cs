// Stand-in for the Unity engine (UnityEngine): the scene objects that the game's scripts use. Every
// object here is a UI object, so each GameObject's transform is a RectTransform.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Keeps the scene as plain objects in PlayerLoop's list: each GameObject owns its components
	/// and a RectTransform whose children form the hierarchy, which Find, tag search, cloning and
	/// destroying walk.
	/// </summary>
	public class Object {
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Clones a GameObject with its children and components; the components' fields are copied.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Position and rotation are ignored and the clone gets no Awake, unlike Unity, which
			// places it and wakes it at once.
			return ((GameObject)original).Clone(null);
		}

		/// <summary>
		/// Removes the object at once, while Unity waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			((GameObject)obj).Destroy();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) {
			PlayerLoop.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time) {
			PlayerLoop.Invoke(this, methodName, time);
		}

		public static void print(object message) {
			Debug.Log(message);
		}

		// Calls one of the script's messages (Awake, Start, Update...) if it has it.
		internal void Send(string message) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, null);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<RectTransform>();
			PlayerLoop.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		// This object first, then its active children, depth first.
		public T GetComponentInChildren<T>() {
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		// Awake and OnEnable run when the object becomes active in the hierarchy.
		public void SetActive(bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive && activeInHierarchy) PlayerLoop.Wake(this);
		}

		/// <summary>
		/// Finds an active object by name; "1/2/Text" is an object Text under 2 under 1.
		/// </summary>
		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			return PlayerLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.IsAt(path, path.Length - 1));
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return PlayerLoop.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}

		bool IsAt(string[] path, int index) {
			if (name != path[index]) return false;
			return index == 0 || (transform.parent != null && transform.parent.gameObject.IsAt(path, index - 1));
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.SetParent(parent);
			foreach (Component component in components) {
				if (component == transform) continue;
				Component copied = component.Copy();
				copied.gameObject = copy;
				copy.components.Add(copied);
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal void Destroy() {
			transform.SetParent(null);
			Discard();
		}

		void Discard() {
			destroyed = true;
			PlayerLoop.objects.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.Discard();
		}
	}

	public class Transform : Component {
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public int childCount {
			get { return children.Count; }
		}

		public void SetParent(Transform newParent) {
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (parent != null) parent.children.Add(this);
		}

		public void SetAsFirstSibling() {
			parent.children.Remove(this);
			parent.children.Insert(0, this);
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public class RectTransform : Transform {
		// Set by the scene.
		public Rect rect;
	}
}
