/// <summary>
/// Three sound settings, where 0 means no sound and 1 and 2 pick between the two sound styles.
/// </summary>
public enum SoundMode {
	None = 0,
	Piano = 1,
	Normal = 2
}
