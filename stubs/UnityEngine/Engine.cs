// The frame loop of the Unity stand-in: the stand-in's own host API, not Unity's. One frame is the
// input for the frame, Start of behaviours not yet started, Update, coroutines due, physics
// triggers, tk2d UI input, end-of-frame coroutines, then the destroys of the frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Object> pendingDestroys = new List<Object> ();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]> ();
		internal static int frameCount;

		/// <summary>
		/// Empties the scene at once, as quitting does, and forgets the game time, the input and the
		/// PlayerPrefs read so far, as a new run of the program would.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					DestroyNow (go);
			coroutines.Clear ();
			pendingDestroys.Clear ();
			Physics.overlapping.Clear ();
			Input.EndFrame ();
			tk2dUIItem.pressed = null;
			Time.now = 0;
			frameCount = 0;
			PlayerPrefs.values = null;
			Social.localUser = new SocialPlatforms.LocalUser ();
		}

		public static void Frame ()
		{
			frameCount++;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (Runs (mb) && !mb.started) {
					mb.started = true;
					Call (mb, "Start", null);
				}
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (Runs (mb) && mb.started)
					Call (mb, "Update", null);
			foreach (Coroutine co in coroutines.ToArray ())
				if (!co.done && !(co.waitingFor is WaitForEndOfFrame) && co.yieldFrame < frameCount && Time.now >= co.resumeTime - 1e-6)
					Step (co);
			Physics.TellTriggers ();
			tk2dUIItem.ProcessInput ();
			foreach (Coroutine co in coroutines.ToArray ())
				if (!co.done && co.waitingFor is WaitForEndOfFrame)
					Step (co);
			coroutines.RemoveAll (co => co.done);
			foreach (Object obj in pendingDestroys.ToArray ())
				DestroyNow (obj);
			pendingDestroys.Clear ();
			Input.EndFrame ();
		}

		/// <summary>
		/// Runs frames for that much game time.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0; i--)
				Frame ();
		}

		static bool Runs (MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Calls every method of that name on the behaviour, passing value to one that takes a
		/// parameter; an exception is logged and the frame goes on, as in Unity.
		/// </summary>
		internal static bool Call (MonoBehaviour mb, string name, object value)
		{
			MethodInfo[] methods;
			if (!methodCache.TryGetValue ((mb.GetType (), name), out methods)) {
				var found = new List<MethodInfo> ();
				for (Type t = mb.GetType (); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters ().Length <= 1)
							found.Add (m);
				methods = methodCache [(mb.GetType (), name)] = found.ToArray ();
			}
			foreach (MethodInfo m in methods) {
				try {
					object result = m.Invoke (mb, m.GetParameters ().Length == 0 ? null : new[] { value });
					if (result is System.Collections.IEnumerator routine)
						mb.StartCoroutine (routine);
				} catch (TargetInvocationException e) {
					Debug.LogError (e.InnerException.ToString ());
				}
			}
			return methods.Length > 0;
		}

		internal static void Step (Coroutine co)
		{
			if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) {
				co.done = true;
				return;
			}
			try {
				co.done = !co.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogError (e.ToString ());
				co.done = true;
			}
			if (co.done)
				return;
			co.waitingFor = co.routine.Current;
			co.yieldFrame = frameCount;
			co.resumeTime = Time.now + (co.waitingFor is WaitForSeconds w ? w.seconds : 0);
		}

		/// <summary>
		/// Awake (once) and OnEnable for the behaviours of an object that became active.
		/// </summary>
		internal static void Activate (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && !mb.destroyed) {
					if (!mb.awoken) {
						mb.awoken = true;
						Call (mb, "Awake", null);
					}
					if (mb.enabled && go.activeInHierarchy)
						Call (mb, "OnEnable", null);
				}
		}

		static void Deactivate (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && mb.awoken) {
					if (mb.enabled)
						Call (mb, "OnDisable", null);
					foreach (Coroutine co in coroutines)
						if (co.owner == mb)
							co.done = true;
				}
		}

		/// <summary>
		/// Applies a change of activeSelf or of parent and tells each object of the subtree whose
		/// activeInHierarchy it turned.
		/// </summary>
		internal static void ChangeHierarchy (GameObject root, Action change)
		{
			List<GameObject> subtree = root.transform.Subtree ();
			var before = subtree.ConvertAll (go => go.activeInHierarchy);
			change ();
			for (int i = 0; i < subtree.Count; i++)
				if (before [i] != subtree [i].activeInHierarchy) {
					if (before [i])
						Deactivate (subtree [i]);
					else
						Activate (subtree [i]);
				}
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray ())
					DestroyNow (child.gameObject);
				foreach (Component c in go.components.ToArray ())
					DestroyNow (c);
				Remove (go);
			} else if (obj is Component c && !(c is Transform)) {
				if (c is MonoBehaviour mb && mb.awoken) {
					if (mb.enabled && c.gameObject.activeInHierarchy)
						Call (mb, "OnDisable", null);
					Call (mb, "OnDestroy", null);
				}
				RemoveComponent (c);
			}
		}

		static void Remove (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				RemoveComponent (c);
			if (go.transform.parentTransform != null)
				go.transform.parentTransform.children.Remove (go.transform);
			go.destroyed = true;
			objects.Remove (go);
		}

		static void RemoveComponent (Component c)
		{
			c.destroyed = true;
			c.gameObject.components.Remove (c);
			if (c is MonoBehaviour mb) {
				behaviours.Remove (mb);
				foreach (Coroutine co in coroutines)
					if (co.owner == mb)
						co.done = true;
			}
		}
	}
}
