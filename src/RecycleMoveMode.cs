/// <summary>
/// Chooses between click-driven and time-driven recycle movement, stored as 0 or 1.
/// </summary>
public enum RecycleMoveMode {
	MoveByClick = 0,
	MoveByTime = 1
}
