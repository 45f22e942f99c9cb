// Stand-in for the Unity engine: renderers, text, particles, box colliders with raycasts, and an
// orthographic main camera. Nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component {
		public virtual Bounds bounds {
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);

		/// <summary>
		/// The sprite's size times the lossy scale, at the position.
		/// </summary>
		public override Bounds bounds {
			get { return new Bounds(transform.position, Vector3.Scale(sprite.bounds.extents * 2, transform.lossyScale)); }
		}
	}

	public class TextMesh : Component {
		public string text;
		public int fontSize;
	}

	public class ParticleSystem : Component {
		public void Play() {
		}

		public void Stop() {
		}
	}

	public class BoxCollider : Component {
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		/// <summary>
		/// Tests the active box colliders (axis-aligned, scaled with their objects) and answers the nearest
		/// in front of the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			bool hit = false;
			foreach (GameObject go in Player.objects) {
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !go.activeInHierarchy) {
					continue;
				}
				Vector3 scale = go.transform.lossyScale;
				Vector3 center = go.transform.position + Vector3.Scale(box.center, scale);
				Vector3 half = Vector3.Scale(box.size, scale) / 2;
				float[] o = { origin.x - center.x, origin.y - center.y, origin.z - center.z };
				float[] d = { direction.x, direction.y, direction.z };
				float[] h = { System.Math.Abs(half.x), System.Math.Abs(half.y), System.Math.Abs(half.z) };
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					if (d[i] == 0) {
						if (System.Math.Abs(o[i]) > h[i]) {
							exit = float.NegativeInfinity;
						}
						continue;
					}
					float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (enter <= exit && enter >= 0 && enter <= nearest) {
					nearest = enter;
					hitInfo.transform = go.transform;
					hit = true;
				}
			}
			return hit;
		}
	}

	/// <summary>
	/// Orthographic: the view is 2 * orthographicSize high and as wide as the Screen's aspect makes it.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 position) {
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x * 2 - 1) * halfWidth, c.y + (position.y * 2 - 1) * orthographicSize, c.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 0)), Vector3.forward);
		}
	}
}
