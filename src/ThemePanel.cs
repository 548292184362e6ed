using UnityEngine;

/// <summary>
/// Theme panel; back and choose-theme handlers do nothing yet.
/// </summary>
public class ThemePanel : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnClick_Back ()
	{

	}

	public void OnClik_ChooseTheme ()
	{

	}
}
