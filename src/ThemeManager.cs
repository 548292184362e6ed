/*
 * Keeps the current good and bad colors in one persistent object and writes them through to
 * SaveManager. Awake keeps a single instance alive across scenes and loads the saved colors;
 * setting either property stores the color and saves it at once.
 */
using UnityEngine;

public class ThemeManager : MonoBehaviour
{
	private static ThemeManager instance = null;
	public static ThemeManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(ThemeManager)) as ThemeManager;
				if (instance == null) {
					instance = new GameObject ("ThemeManager").AddComponent<ThemeManager> ();
				}
			}
			return instance;
		}
	}

	void Awake ()
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else if (instance != this) {
			Destroy (gameObject);
			return;
		}
		Init ();
		
	}
	//筹备主题资源
	Color currentgoodcolor;
	Color currentbadcolor;
	public Color CurrentGoodColor {
		get { return currentgoodcolor; }
		// Saves on every assignment, so Init's next load returns the last value set.
		set {
			currentgoodcolor = value;
			SaveManager.SetCurrentGoodColor (value);
		}
	}
	public Color CurrentBadColor {
		get { return currentbadcolor; }
		set {
			currentbadcolor = value;
			SaveManager.SetCurrentBadColor (value);
		}
	}

	void Init ()
	{
		currentbadcolor = SaveManager.GetCurrentBadColor ();
		currentgoodcolor = SaveManager.GetCurrentGoodColor ();
	}
	

}
