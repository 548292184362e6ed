// Stand-in for 2D Toolkit (tk2d): its camera, sprites, text mesh and UI (items, scrollbar, layout,
// scrollable area). Sprites are centred on their transform and drawn nowhere; the UI takes the
// mouse through the Unity stand-in's frame loop. 2D Toolkit is not in the repository; see README.md.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public static tk2dCamera Instance;
	Vector2 targetResolution;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// Keeps the Camera's orthographicSize at half the target height: one world unit is one target
	/// pixel.
	/// </summary>
	public Vector2 TargetResolution {
		get { return targetResolution; }
		set {
			targetResolution = value;
			GetComponent<Camera> ().orthographicSize = value.y / 2;
		}
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = new Color (1, 1, 1);
	/// <summary>
	/// Size in world units before scale.
	/// </summary>
	public Vector2 dimensions;
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

/// <summary>
/// 180 units high at scale 1.
/// </summary>
public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = new Color (1, 1, 1);
	public Vector3 scale = Vector3.one;
	public int maxChars;
	public bool formatting;
	public int wordWrapWidth;
}

public class tk2dUILayout : MonoBehaviour
{
	internal Vector3 boundsMin;
	internal Vector3 boundsMax;

	/// <summary>
	/// The visible area.
	/// </summary>
	public void SetBounds (Vector3 pMin, Vector3 pMax)
	{
		boundsMin = pMin;
		boundsMax = pMax;
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	public float ContentLength;

	float VisibleLength {
		get {
			tk2dUILayout layout = GetComponent<tk2dUILayout> ();
			return layout != null ? layout.boundsMax.y - layout.boundsMin.y : 0;
		}
	}

	/// <summary>
	/// How far the content's sprites reach below its top.
	/// </summary>
	public float MeasureContentLength ()
	{
		float top = contentContainer.transform.position.y;
		float length = 0;
		foreach (tk2dBaseSprite sprite in FindObjectsOfType<tk2dBaseSprite> ())
			if (IsUnder (sprite.transform, contentContainer.transform))
				length = System.Math.Max (length, top - (sprite.transform.position.y - sprite.dimensions.y * sprite.transform.lossyScale.y / 2));
		return length;
	}

	static bool IsUnder (Transform t, Transform root)
	{
		for (; t != null; t = t.parent)
			if (t == root)
				return true;
		return false;
	}

	/// <summary>
	/// Moves the content by a drag, within 0 .. ContentLength - visible height.
	/// </summary>
	internal void Drag (float startY, float moved)
	{
		Vector3 at = contentContainer.transform.localPosition;
		at.y = System.Math.Min (System.Math.Max (startY + moved, 0), System.Math.Max (ContentLength - VisibleLength, 0));
		contentContainer.transform.localPosition = at;
	}

	internal static tk2dUIScrollableArea Above (Transform t)
	{
		for (; t != null; t = t.parent)
			if (t.GetComponent<tk2dUIScrollableArea> () != null)
				return t.GetComponent<tk2dUIScrollableArea> ();
		return null;
	}
}

public class tk2dUIScrollbar : MonoBehaviour
{
	public float Value;
	public GameObject SendMessageTarget;
	public string SendMessageOnScrollMethodName;

	/// <summary>
	/// A press sets Value from where it lands along the collider's width and tells the target.
	/// </summary>
	internal void PressAt (float worldX)
	{
		Rect box = GetComponent<BoxCollider> ().Bounds ();
		Value = System.Math.Min (System.Math.Max ((worldX - box.x) / box.width, 0), 1);
		if (SendMessageTarget != null)
			SendMessageTarget.SendMessage (SendMessageOnScrollMethodName);
	}
}

/// <summary>
/// A press and its release on the item send its click message; a drag is no click. Each frame the
/// Unity stand-in hands the mouse to ProcessInput after the physics triggers.
/// </summary>
public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName;
	bool isChildOfAnotherUIItem;
	internal static Component pressed;
	static Vector3 pressedAt;
	static float contentStartY;
	static bool dragging;
	const float DragDistance = 10;

	public void InternalSetIsChildOfAnotherUIItem (bool state)
	{
		isChildOfAnotherUIItem = state;
	}

	static Vector3 Pointer ()
	{
		return Camera.main.ScreenPointToRay (Input.mousePosition).origin;
	}

	static Component Under ()
	{
		RaycastHit hit;
		if (!Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit))
			return null;
		GameObject go = hit.collider.gameObject;
		return (Component)go.GetComponent<tk2dUIItem> () ?? (Component)go.GetComponent<tk2dUIScrollbar> () ?? go.GetComponent<tk2dUIScrollableArea> ();
	}

	internal static void ProcessInput ()
	{
		if (Input.pressedThisFrame) {
			pressed = Under ();
			pressedAt = Pointer ();
			dragging = false;
			if (pressed is tk2dUIScrollbar bar)
				bar.PressAt (pressedAt.x);
		}
		tk2dUIScrollableArea area = pressed is tk2dUIScrollableArea || (pressed is tk2dUIItem item && item.isChildOfAnotherUIItem) ? tk2dUIScrollableArea.Above (pressed.transform) : null;
		if (area != null && !dragging && System.Math.Abs (Pointer ().y - pressedAt.y) > DragDistance) {
			dragging = true;
			contentStartY = area.contentContainer.transform.localPosition.y;
		}
		if (dragging && area != null)
			area.Drag (contentStartY, Pointer ().y - pressedAt.y);
		if (Input.releasedThisFrame) {
			if (pressed is tk2dUIItem clicked && pressed != null && !dragging && Under () == clicked && clicked.sendMessageTarget != null)
				clicked.sendMessageTarget.SendMessage (clicked.SendMessageOnClickMethodName);
			pressed = null;
		}
	}
}
