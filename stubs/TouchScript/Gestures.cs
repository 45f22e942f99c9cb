// Stand-in for the TouchScript library: the tap and pan gestures the scripts listen to. The host
// delivers the touches; a pan moves nothing itself.
using System;
using UnityEngine;

namespace TouchScript
{
	/// <summary>
	/// The scripts import this namespace and TouchScript.Hit; nothing in them is called.
	/// </summary>
	public static class TouchManager {
	}
}

namespace TouchScript.Hit
{
	public interface ITouchHit {
	}
}

namespace TouchScript.Gestures
{
	public class TapGesture : MonoBehaviour {
		public event EventHandler<EventArgs> Tapped;

		/// <summary>
		/// Host: a tap on this object.
		/// </summary>
		public void Tap() {
			if (Tapped != null) {
				Tapped(this, EventArgs.Empty);
			}
		}
	}
}

namespace TouchScript.Gestures.Simple
{
	public class SimplePanGesture : MonoBehaviour {
		public event EventHandler<EventArgs> PanStarted;
		public event EventHandler<EventArgs> PanCompleted;
		Vector3 delta;
		int deltaFrame = -1;

		/// <summary>
		/// The world movement of the pan in this frame.
		/// </summary>
		public Vector3 WorldDeltaPosition {
			get { return deltaFrame == Player.frame ? delta : Vector3.zero; }
		}

		/// <summary>
		/// Host: a finger starts dragging this object.
		/// </summary>
		public void BeginPan() {
			if (PanStarted != null) {
				PanStarted(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Host: the finger moves by a world delta, which the next frame reads.
		/// </summary>
		public void MovePan(Vector3 worldDelta) {
			delta = (deltaFrame == Player.frame + 1 ? delta : Vector3.zero) + worldDelta;
			deltaFrame = Player.frame + 1;
		}

		/// <summary>
		/// Host: the finger lifts.
		/// </summary>
		public void EndPan() {
			if (PanCompleted != null) {
				PanCompleted(this, EventArgs.Empty);
			}
		}
	}
}
