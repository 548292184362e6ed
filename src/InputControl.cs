/*
 * Turns a press into one position in the tk2d camera's target-resolution units and raises
 * OnClickOnPos with it. On Android and iPhone each touch that begins in the frame raises the
 * event. On every other platform a left mouse-button press raises it. Awake stores the component
 * in Instance, so listeners can find it to subscribe.
 */
using UnityEngine;

public class InputControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last InputControl that woke.
    /// </summary>
    public static InputControl Instance;
    public delegate void OnClickOnPosDelegate(Vector2 pos);
    public event OnClickOnPosDelegate OnClickOnPos;

    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                    // Held or moving touches are skipped, so one touch raises the event once, and
                    // nothing is built while no listener is subscribed.
                    if (touch.phase == TouchPhase.Began && OnClickOnPos != null)
                    {
                        // Touch positions are scaled to tk2d target-resolution units, as mouse clicks
                        // are below.
                        float touchScale = tk2dCamera.Instance.TargetResolution.x / Screen.width;
                        OnClickOnPos(new Vector2(touch.position.x * touchScale, touch.position.y * touchScale));
                    }
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0) && OnClickOnPos != null)
            {
                // Screen pixels become target units by the width ratio alone, with the same factor
                // on y: a 640-wide target on a 1280-pixel screen gives 0.5, so a click at (1000,
                // 400) is sent as (500, 200).
                float scaleFactor = tk2dCamera.Instance.TargetResolution.x / Screen.width;
                Vector2 pos = new Vector2(Input.mousePosition.x * scaleFactor, Input.mousePosition.y * scaleFactor);
                OnClickOnPos(pos);
            }

        }
    }


}
