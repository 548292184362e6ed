/// <summary>
/// Values are explicit integers, so reordering members does not change any stored or serialized state.
/// </summary>
public enum GameConditionState {
	Uninitialized = 0,
	Initialized = 1,
	Gaming = 2,
	Pause = 3,
	GameOver = 4
}
