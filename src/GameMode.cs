/// <summary>
/// Seven game modes, with fixed integer values 0 through 6 that stay stable if members are
/// reordered.
/// </summary>
public enum GameMode {
	jingdian = 0,
	jieji = 1,
	chan = 2,
	jisu = 3,
	jieli = 4,
	xianjin = 5,
	shuangji = 6
}
