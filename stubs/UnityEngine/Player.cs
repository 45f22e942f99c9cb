// Stand-in for the Unity engine's player loop (host): the scene's objects, Awake/OnEnable/OnDisable as
// objects turn active or inactive, and frames that run Start, FixedUpdate, Update, Invoke, coroutines
// and OnGUI, then the deferred destroys and a requested level load.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Player {
		internal class Invocation {
			internal MonoBehaviour target;
			internal string method;
			internal double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static int frame;
		internal static bool levelRequested;

		internal static double now {
			get { return frame * (double)Time.deltaTime; }
		}
		static int building;

		/// <summary>
		/// Host: builds a scene's objects and sets their fields, as a scene file would, then wakes them.
		/// </summary>
		public static void Build(Action scene) {
			building++;
			try {
				scene();
			} finally {
				building--;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null) {
					Sync(go);
				}
			}
		}

		/// <summary>
		/// Host: an object outside the scene, never active, for Instantiate to copy.
		/// </summary>
		public static GameObject Prefab(string name) {
			GameObject prefab = new GameObject(name);
			prefab.prefab = true;
			return prefab;
		}

		/// <summary>
		/// Runs one frame; answers whether it ended by loading a level.
		/// </summary>
		public static bool Frame() {
			frame++;
			for (bool pending = true; pending;) {
				pending = false;
				foreach (MonoBehaviour b in Running()) {
					if (!b.started) {
						b.started = pending = true;
						Call(b, "Start", null);
					}
				}
			}
			Each("FixedUpdate");
			Each("Update");
			foreach (Invocation invocation in invokes.ToArray()) {
				if (invocation.due <= now + 1e-6) {
					invokes.Remove(invocation);
					if (!invocation.target.gameObject.destroyed) {
						Call(invocation.target, invocation.method, null);
					}
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutine.owner.gameObject.destroyed || (coroutine.Ready() && !coroutine.Step())) {
					coroutines.Remove(coroutine);
				}
			}
			Each("OnGUI");
			Input.inputString = string.Empty;
			foreach (GameObject go in destroying.ToArray()) {
				Remove(go);
			}
			destroying.Clear();
			if (!levelRequested) {
				return false;
			}
			levelRequested = false;
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.keep) {
					Remove(go);
				}
			}
			return true;
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) {
				Frame();
			}
		}

		/// <summary>
		/// Host: an empty scene at time 0.
		/// </summary>
		public static void Reset() {
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroying.Clear();
			levelRequested = false;
			frame = 0;
			Input.inputString = string.Empty;
		}

		static void Remove(GameObject go) {
			if (go.destroyed) {
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			go.AddTree(tree);
			go.destroyed = true;
			Sync(go);
			foreach (GameObject gone in tree) {
				gone.destroyed = true;
				objects.Remove(gone);
			}
			if (go.transform.parent != null) {
				go.transform.parent.children.Remove(go.transform);
			}
		}

		static List<MonoBehaviour> Running() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component component in go.components) {
					if (component is MonoBehaviour && ((MonoBehaviour)component).running) {
						list.Add((MonoBehaviour)component);
					}
				}
			}
			return list;
		}

		static void Each(string method) {
			foreach (MonoBehaviour b in Running()) {
				if (b.started && b.running) {
					Call(b, method, null);
				}
			}
		}

		/// <summary>
		/// Brings the object and its children in line with their active state: Awake the first time an
		/// object is active, OnEnable and OnDisable as each enabled Behaviour starts or stops running.
		/// </summary>
		internal static void Sync(GameObject go) {
			if (building > 0) {
				return;
			}
			bool active = go.activeInHierarchy;
			foreach (Component component in go.components.ToArray()) {
				Behaviour b = component as Behaviour;
				if (b == null) {
					continue;
				}
				if (active && !b.awoken) {
					b.awoken = true;
					Call(b, "Awake", null);
				}
				bool run = b.enabled && go.activeInHierarchy;
				if (run != b.running) {
					b.running = run;
					Call(b, run ? "OnEnable" : "OnDisable", null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Sync(child.gameObject);
			}
		}

		/// <summary>
		/// Calls the most derived method of that name, of any visibility; a parameterless method takes a
		/// call with an argument too. Returns whether there was one.
		/// </summary>
		internal static bool Call(Component target, string name, object value) {
			for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType) {
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					ParameterInfo[] parameters = method.GetParameters();
					if (method.Name != name || parameters.Length > 1) {
						continue;
					}
					object[] args = null;
					if (parameters.Length == 1) {
						Type type = parameters[0].ParameterType;
						args = new object[] { value == null && type.IsValueType ? Activator.CreateInstance(type) : value };
					}
					try {
						method.Invoke(target, args);
					} catch (TargetInvocationException e) {
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return true;
				}
			}
			return false;
		}
	}
}
