// Stand-in for the Unity engine: UnityEngine.Object, with Instantiate, end-of-frame Destroy and
// DontDestroyOnLoad. Only what the scripts call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object still differs from null here, since no == is defined, unlike Unity, whose
	/// equality treats it as null.
	/// </summary>
	public class Object {
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate(Object original) {
			return Clone((GameObject)original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone((GameObject)original, position, rotation);
		}

		/// <summary>
		/// Copies the object, its children and components (fields included; references into the copied
		/// hierarchy point at the copies). A prefab's clone comes out active and joins the scene.
		/// </summary>
		static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = Copy(original, copies);
			clone.name = original.name + "(Clone)";
			clone.active = original.active || original.prefab;
			if (position.HasValue) {
				clone.transform.position = position.Value;
				clone.transform.rotation = rotation.Value;
			}
			foreach (Object copy in copies.Values) {
				for (System.Type t = copy.GetType(); t.IsSubclassOf(typeof(Component)); t = t.BaseType) {
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = field.GetValue(copy) as Object;
						if (value != null && copies.ContainsKey(value)) {
							field.SetValue(copy, copies[value]);
						}
					}
				}
			}
			Player.Sync(clone);
			return clone;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEuler = original.transform.localEuler;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components) {
				if (component is Transform) {
					continue;
				}
				Component c = (Component)component.MemberwiseClone();
				if (c is Behaviour) {
					((Behaviour)c).awoken = ((Behaviour)c).running = ((Behaviour)c).started = false;
				}
				c.gameObject = copy;
				copy.components.Add(c);
				copies[component] = c;
			}
			foreach (Transform child in original.transform.children) {
				Transform childCopy = Copy(child.gameObject, copies).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here; a component throws InvalidCastException, unlike
		/// Unity, which removes just that component.
		/// </summary>
		public static void Destroy(Object obj) {
			Player.destroying.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keep = true;
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}
	}

	public class SerializeField : System.Attribute {
	}

	public class RangeAttribute : System.Attribute {
		/// <summary>
		/// The bounds are dropped here, unlike Unity, which keeps them in min and max.
		/// </summary>
		public RangeAttribute(float min, float max) {
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { Escape }

	public enum TextAnchor { MiddleLeft }

	public enum TouchScreenKeyboardType { NumberPad }

	public enum SystemLanguage { English, Italian, Polish, Romanian, Unknown }
}
