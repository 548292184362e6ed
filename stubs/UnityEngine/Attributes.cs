// Stand-in for the Unity attributes and ScriptableObject that the scripts name. Unity itself is not
// in the repository; see README.md.
using System;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu (string itemName)
		{
		}
	}

	public class ScriptableObject : Object
	{
	}
}
