/*
 * Holds fixed size, block-count and time settings, and maps each game mode to how recycled rows
 * advance and to its display name. Both lookups fall back to the jingdian values for any mode not
 * listed.
 */
using UnityEngine;

public class AllInfo:MonoBehaviour {
	public const int FontSize=180;

	public const int SpriteSize = 340;
	public const int JingdianModeBlocks = 50;
	public const float ChanModeTime=30f;
	public const float JieliModeTime=10f;

	/// <summary>
	/// Click-driven for jingdian, chan and jieli; time-driven for jieji, jisu, xianjin and
	/// shuangji.
	/// </summary>
	public static RecycleMoveMode GetRecycleMoveModeByGameMode(GameMode mode) {
		switch (mode) {
		case GameMode.jingdian:
				return RecycleMoveMode.MoveByClick;
		case GameMode.jieji:
				return RecycleMoveMode.MoveByTime;
		case GameMode.chan:
				return RecycleMoveMode.MoveByClick;
		case GameMode.jisu:
				return RecycleMoveMode.MoveByTime;
		case GameMode.jieli:
				return RecycleMoveMode.MoveByClick;
		case GameMode.xianjin:
				return RecycleMoveMode.MoveByTime;
			case GameMode.shuangji:
				return RecycleMoveMode.MoveByTime;
			default:
				return RecycleMoveMode.MoveByClick;
		
		}
	}

	public static string GetModeNameByMode( GameMode mode){
		switch (mode) {
		case GameMode.jingdian:
			return "经典模式";
		case GameMode.jieji:
			return "街机模式";
		case GameMode.chan:
			return "禅模式";
		case GameMode.jieli:
			return "接力模式";
		case GameMode.jisu:
			return "极速模式";
		case GameMode.xianjin:
			return "陷阱模式";
		case GameMode.shuangji:
			return "双击模式";
		default:
			return "经典模式";
		}
	}
}
