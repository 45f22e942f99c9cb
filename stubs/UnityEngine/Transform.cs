// Stand-in for the Unity engine: Transform. Positions compose with the parents' position and scale;
// rotations are Euler angles, and directions turn about z only (the scenes are 2D).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localEuler;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// Setting the parent keeps the world position, rotation and scale.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Vector3 worldEuler = eulerAngles;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = worldPosition;
				eulerAngles = worldEuler;
				localScale = Divide(worldScale, value == null ? Vector3.one : value.lossyScale);
				Player.Sync(gameObject);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Divide(value - parent.position, parent.lossyScale); }
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 eulerAngles {
			get { return Quaternion.Euler(parent == null ? localEuler : parent.eulerAngles + localEuler).eulerAngles; }
			set { localEuler = parent == null ? value : value - parent.eulerAngles; }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public int childCount {
			get { return children.Count; }
		}

		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException here, unlike Unity, which
		/// throws its own exception.
		/// </summary>
		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		public void Translate(Vector3 translation) {
			position += TransformDirection(translation);
		}

		/// <summary>
		/// Adding to the local Euler angles gives Unity's self-space Rotate only when the object
		/// turns about z alone.
		/// </summary>
		public void Rotate(Vector3 eulers) {
			localEuler += eulers;
		}

		public Vector3 TransformDirection(Vector3 direction) {
			double angle = eulerAngles.z * Math.PI / 180;
			return new Vector3((float)(direction.x * Math.Cos(angle) - direction.y * Math.Sin(angle)), (float)(direction.x * Math.Sin(angle) + direction.y * Math.Cos(angle)), direction.z);
		}

		static Vector3 Divide(Vector3 a, Vector3 b) {
			return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		}
	}
}
