using UnityEngine;

public class Globe {
	/// <summary>
	/// Mode shared across scenes; defaults to jingdian.
	/// </summary>
	public static GameMode CurrentGameMode=GameMode.jingdian;
}
