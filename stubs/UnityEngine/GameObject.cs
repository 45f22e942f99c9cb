// Stand-in for the Unity engine: GameObject, with its components, active state, messages and lookup.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool prefab;
		internal bool keep;
		internal bool destroyed;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		/// <summary>
		/// A new object joins the scene.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.objects.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Host: Awake, then OnEnable if the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(System.Type componentType) {
			Component component = (Component)System.Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			Player.Sync(this);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public void SetActive(bool value) {
			active = value;
			Player.Sync(this);
		}

		/// <summary>
		/// Matches the name exactly, so a path with slashes finds nothing here, unlike Unity, which
		/// follows such a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return Player.objects.Find(go => go.activeInHierarchy && go.name == name);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Player.objects.Find(go => go.activeInHierarchy && go.tag == tag);
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value) {
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			Deliver(new List<GameObject> { this }, methodName, value, options);
		}

		public void SendMessageUpwards(string methodName) {
			SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value) {
			SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options) {
			SendMessageUpwards(methodName, null, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) {
			List<GameObject> targets = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) {
				targets.Add(t.gameObject);
			}
			Deliver(targets, methodName, value, options);
		}

		public void BroadcastMessage(string methodName) {
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object value) {
			BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) {
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) {
			List<GameObject> targets = new List<GameObject>();
			AddTree(targets);
			Deliver(targets, methodName, value, options);
		}

		internal void AddTree(List<GameObject> list) {
			list.Add(this);
			foreach (Transform child in transform.children) {
				child.gameObject.AddTree(list);
			}
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour of the active targets; RequireReceiver logs an error
		/// when none answers.
		/// </summary>
		static void Deliver(List<GameObject> targets, string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (GameObject go in targets) {
				if (go.activeInHierarchy) {
					foreach (Component component in go.components.ToArray()) {
						received |= component is MonoBehaviour && Player.Call(component, methodName, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
