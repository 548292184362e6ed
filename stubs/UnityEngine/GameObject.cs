// Stand-in for Unity's GameObject, Component, Behaviour, MonoBehaviour and Transform (no rotation).
// Unity itself is not in the repository; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true;
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)Attach (typeof(Transform), false);
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy {
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal Component Attach (Type type, bool wake)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour mb)
				Engine.behaviours.Add (mb);
			if (c is BoxCollider box)
				box.FitToSprite ();
			if (wake && activeInHierarchy)
				Engine.Activate (this);
			return c;
		}

		/// <summary>
		/// Awake and OnEnable run at once when the object is active in the hierarchy, else when it
		/// first becomes so.
		/// </summary>
		public T AddComponent<T> () where T : Component
		{
			return (T)Attach (typeof(T), true);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public T[] GetComponents<T> ()
		{
			var found = new List<T> ();
			foreach (Component c in components)
				if (c is T t)
					found.Add (t);
			return found.ToArray ();
		}

		public void SetActive (bool value)
		{
			if (value != activeSelfFlag)
				Engine.ChangeHierarchy (this, () => activeSelfFlag = value);
		}

		/// <summary>
		/// Calls every method of that name, of any access level, on every MonoBehaviour of the
		/// object; with no receiver it logs an error, as Unity does.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour mb)
					received |= Engine.Call (mb, methodName, value);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field in this stub: changing it calls neither OnEnable nor OnDisable,
		/// whereas Unity's enabled property calls them. Engine only reads it to skip Start and
		/// Update.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (co);
			Engine.Step (co);
			return co;
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale (parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : Vector3.Unscale (value - parentTransform.position, parentTransform.lossyScale); }
		}

		/// <summary>
		/// Setting the parent keeps the world position and the world scale.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Vector3 worldScale = lossyScale;
				Engine.ChangeHierarchy (gameObject, () => {
					if (parentTransform != null)
						parentTransform.children.Remove (this);
					parentTransform = value;
					if (value != null)
						value.children.Add (this);
				});
				position = worldPosition;
				localScale = value == null ? worldScale : Vector3.Unscale (worldScale, value.lossyScale);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}

		internal List<GameObject> Subtree ()
		{
			var all = new List<GameObject> { gameObject };
			foreach (Transform child in children)
				all.AddRange (child.Subtree ());
			return all;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal int yieldFrame;
		internal double resumeTime;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
