// Stand-in for Unity's colliders, rigidbodies, raycasts and trigger messages, and for the camera that
// maps screen points to the world. Unity itself is not in the repository; see README.md.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal virtual Rect Bounds ()
		{
			return new Rect ();
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// A collider added to an object with a tk2d sprite fits the sprite, as Unity fits a new
		/// collider to the mesh.
		/// </summary>
		internal void FitToSprite ()
		{
			tk2dBaseSprite sprite = gameObject.GetComponent<tk2dBaseSprite> ();
			if (sprite != null)
				size = new Vector3 (sprite.dimensions.x, sprite.dimensions.y, 0);
		}

		internal override Rect Bounds ()
		{
			Vector3 scale = transform.lossyScale;
			Vector3 middle = transform.position + Vector3.Scale (center, scale);
			float width = System.Math.Abs (size.x * scale.x);
			float height = System.Math.Abs (size.y * scale.y);
			return new Rect (middle.x - width / 2, middle.y - height / 2, width, height);
		}

		internal float Front ()
		{
			return transform.position.z + center.z * transform.lossyScale.z - System.Math.Abs (size.z * transform.lossyScale.z) / 2;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)> ();

		static List<BoxCollider> Active ()
		{
			var found = new List<BoxCollider> ();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is BoxCollider box && box.enabled)
							found.Add (box);
			return found;
		}

		static bool Inside (Rect r, Vector3 p)
		{
			return p.x >= r.x && p.x <= r.x + r.width && p.y >= r.y && p.y <= r.y + r.height;
		}

		/// <summary>
		/// The nearest active collider, triggers too, under the ray's x and y and ahead of it.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			foreach (BoxCollider box in Active ())
				if (box.Front () >= ray.origin.z && Inside (box.Bounds (), ray.origin) && (hit.collider == null || box.Front () < ((BoxCollider)hit.collider).Front ()))
					hit = new RaycastHit { collider = box };
			return hit.collider != null;
		}

		/// <summary>
		/// Sends OnTriggerEnter to both objects of each pair that begins to overlap this frame: one
		/// collider a trigger, one object with a Rigidbody. The pairs are found first, then told.
		/// </summary>
		internal static void TellTriggers ()
		{
			List<BoxCollider> active = Active ();
			var now = new HashSet<(Collider, Collider)> ();
			var begun = new List<(Collider, Collider)> ();
			foreach (BoxCollider trigger in active)
				if (trigger.isTrigger)
					foreach (BoxCollider other in active)
						if (other != trigger && (trigger.GetComponent<Rigidbody> () != null || other.GetComponent<Rigidbody> () != null) && Touch (trigger.Bounds (), other.Bounds ())) {
							now.Add ((trigger, other));
							if (!overlapping.Contains ((trigger, other)))
								begun.Add ((trigger, other));
						}
			overlapping.Clear ();
			overlapping.UnionWith (now);
			foreach (var (trigger, other) in begun) {
				trigger.gameObject.SendTrigger (other);
				other.gameObject.SendTrigger (trigger);
			}
		}

		static bool Touch (Rect a, Rect b)
		{
			return a.x <= b.x + b.width && b.x <= a.x + a.width && a.y <= b.y + b.height && b.y <= a.y + a.height;
		}

		static void SendTrigger (this GameObject go, Collider other)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && mb.enabled)
					Engine.Call (mb, "OnTriggerEnter", other);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get { return (Camera)Object.FindObjectOfType (typeof(Camera)); }
		}

		/// <summary>
		/// Orthographic: a screen point maps to camera.xy + (point - screen / 2) * 2 * size / height.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 point)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 eye = transform.position;
			return new Ray (new Vector3 (eye.x + (point.x - Screen.width / 2f) * unit, eye.y + (point.y - Screen.height / 2f) * unit, eye.z), new Vector3 (0, 0, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3 ((position.x - eye.x) / unit + Screen.width / 2f, (position.y - eye.y) / unit + Screen.height / 2f, position.z - eye.z);
		}
	}
}
