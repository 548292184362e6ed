// Stand-in for Unity's UnityEngine.Object: names, the destroyed-is-null comparison, Instantiate's deep
// copy and the deferred Destroy. Unity itself is not in the repository; see README.md.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public override bool Equals (object other)
		{
			return other is Object o ? this == o : other == null && this == null;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Copies the GameObject with its children and components to the scene root, keeping the
		/// original's world position, scale and activeSelf. Fields are copied except delegates and
		/// events; references into the copied tree point to the copies. The copy then wakes.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CloneTree (source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localScale = source.transform.lossyScale;
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields (from, (Component)pair.Value, map);
			foreach (GameObject go in copy.transform.Subtree ())
				if (go.activeInHierarchy)
					Engine.Activate (go);
			return original is GameObject ? copy : map [original];
		}

		static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (source.name);
			copy.activeSelfFlag = source.activeSelfFlag;
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map [c] = copy.Attach (c.GetType (), false);
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = CloneTree (child.gameObject, map);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add (childCopy.transform);
			}
			return copy;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b)
				((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType (); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				if (t == typeof(MonoBehaviour))
					continue;
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (typeof(Delegate).IsAssignableFrom (f.FieldType))
						continue;
					object value = f.GetValue (from);
					if (value is Object o && map.TryGetValue (o, out Object mapped))
						value = mapped;
					f.SetValue (to, value);
				}
			}
		}

		/// <summary>
		/// Takes effect at the end of the frame; null or an object already destroyed does nothing.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj != null)
				Engine.pendingDestroys.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			var found = new List<T> ();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t)
							found.Add (t);
			return found.ToArray ();
		}
	}
}
