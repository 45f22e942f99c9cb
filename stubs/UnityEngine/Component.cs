// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (Invoke, coroutines, print).
using System.Collections;

namespace UnityEngine
{
	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		/// <summary>
		/// This property is read-only in this stub, whereas Unity's Component.tag can also be set,
		/// which sets the game object's tag.
		/// </summary>
		public string tag {
			get { return gameObject.tag; }
		}

		public override string name {
			get { return gameObject.name; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName) {
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value) {
			gameObject.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			gameObject.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			gameObject.SendMessage(methodName, value, options);
		}

		public void SendMessageUpwards(string methodName) {
			gameObject.SendMessageUpwards(methodName);
		}

		public void SendMessageUpwards(string methodName, object value) {
			gameObject.SendMessageUpwards(methodName, value);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options) {
			gameObject.SendMessageUpwards(methodName, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) {
			gameObject.SendMessageUpwards(methodName, value, options);
		}

		public void BroadcastMessage(string methodName) {
			gameObject.BroadcastMessage(methodName);
		}

		public void BroadcastMessage(string methodName, object value) {
			gameObject.BroadcastMessage(methodName, value);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) {
			gameObject.BroadcastMessage(methodName, options);
		}

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) {
			gameObject.BroadcastMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken;
		internal bool running;
		internal bool started;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				Player.Sync(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Player.invokes.Add(new Player.Invocation { target = this, method = methodName, due = Player.now + time });
		}

		public void CancelInvoke(string methodName) {
			Player.invokes.RemoveAll(invocation => invocation.target == this && invocation.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.Step()) {
				Player.coroutines.Add(coroutine);
			}
			return coroutine;
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A running coroutine: resumes the frame after a null yield, once a WaitForSeconds has passed, or
	/// once a WWW is done.
	/// </summary>
	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		double resumeAt;
		WWW waitingFor;

		internal bool Step() {
			if (!routine.MoveNext()) {
				return false;
			}
			// Only WaitForSeconds and WWW hold the routine here. A yielded Coroutine is not waited
			// on, whereas Unity waits for that routine to finish.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Player.now + (wait == null ? 0 : wait.seconds);
			waitingFor = routine.Current as WWW;
			return true;
		}

		internal bool Ready() {
			return Player.now >= resumeAt - 1e-6 && (waitingFor == null || waitingFor.isDone);
		}
	}
}
