/*
 * Board grid sizes and the selected game mode, default jingdian.
 */
using UnityEngine;

public class Globe {
	public const int TotalColumns=4;
	public const int FrontRows=4;
	public const int BehindRows=3;
	public static GameMode CurrentGameMode=GameMode.jingdian;
}
