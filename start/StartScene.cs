using UnityEngine;

/// <summary>
/// Builds in code the scene and the prefabs that Unity would load from files, which are not in the
/// repository: the camera, the four prefabs under an inactive holder, then the objects that carry
/// the game's managers, in the order their Awake calls need.
/// </summary>
public static class StartScene
{
	public static void Build ()
	{
		Screen.width = 640;
		Screen.height = 1136;
		GameObject camera = new GameObject ("Main Camera");
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<tk2dCamera> ().TargetResolution = new Vector2 (640, 1136);

		GameObject prefabs = new GameObject ("Prefabs");
		prefabs.SetActive (false);
		GameObject baseBlock = Prefab ("BaseBlockPrefab", prefabs);
		baseBlock.AddComponent<tk2dSlicedSprite> ();
		// Texts the game leaves uncoloured (the result panel's, the clock) are grey, which reads on the
		// good, the bad and the red result panels alike.
		GameObject text = Prefab ("TextPrefab", prefabs);
		text.AddComponent<tk2dTextMesh> ().color = new Color (0.5f, 0.5f, 0.5f);
		GameObject scroll = Prefab ("ScrollPrefab", prefabs);
		scroll.AddComponent<tk2dUILayout> ();
		scroll.AddComponent<tk2dUIScrollableArea> ().contentContainer = Prefab ("Content", scroll);
		// A slider spans local x 0 to 1; UIManager scales it to the panel's width.
		GameObject slider = Prefab ("SliderPrefab", prefabs);
		slider.AddComponent<tk2dUIScrollbar> ();
		BoxCollider track = slider.AddComponent<BoxCollider> ();
		track.center = new Vector3 (0.5f, 0, 0);
		track.size = new Vector3 (1, 0.08f, 0);
		SliderColorControl parts = slider.AddComponent<SliderColorControl> ();
		parts.BackGround = Part<tk2dSprite> ("BackGround", slider, new Vector2 (1, 0.04f));
		parts.HighLight = Part<tk2dClippedSprite> ("HighLight", slider, new Vector2 (1, 0.02f));
		parts.ThumbButton = Part<tk2dSlicedSprite> ("ThumbButton", slider, new Vector2 (0.06f, 0.06f));

		GameSceneManager game = new GameObject ("GameSceneManager").AddComponent<GameSceneManager> ();
		game.BaseBlockPrefab = baseBlock;
		game.TextPrefab = text;
		GameObject ui = new GameObject ("UIManager");
		UIManager menu = ui.AddComponent<UIManager> ();
		menu.ScrollPrefab = scroll;
		menu.SliderPrefab = slider;
		menu.BaseBlockPrefab = baseBlock;
		menu.TextPrefab = text;
		ui.AddComponent<ShareController> ();
		new GameObject ("InputControl").AddComponent<InputControl> ();
		new GameObject ("RecycleMapControl").AddComponent<RecycleMapControl> ();
	}

	static GameObject Prefab (string name, GameObject holder)
	{
		GameObject prefab = new GameObject (name);
		prefab.transform.parent = holder.transform;
		return prefab;
	}

	static GameObject Part<T> (string name, GameObject slider, Vector2 dimensions) where T : tk2dBaseSprite
	{
		GameObject part = Prefab (name, slider);
		part.transform.localPosition = new Vector3 (0.5f, 0, -0.01f);
		part.AddComponent<T> ().dimensions = dimensions;
		return part;
	}
}
