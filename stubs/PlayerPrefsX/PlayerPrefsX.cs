// Replacement for the community PlayerPrefsX script: a bool kept as a PlayerPrefs int. PlayerPrefsX is
// not in the repository; see README.md.
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool (string name, bool value)
	{
		PlayerPrefs.SetInt (name, value ? 1 : 0);
	}

	public static bool GetBool (string name, bool defaultValue)
	{
		return PlayerPrefs.GetInt (name, defaultValue ? 1 : 0) == 1;
	}
}
