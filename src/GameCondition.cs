/*
 * Tracks the game's lifecycle as one static state and raises the matching static event on each
 * allowed change. The state is set before the event fires, so handlers already see the new state.
 * The accepted order is init, then start, then pause and continue any number of times. Over and
 * restart are accepted from any state, and restart returns to Uninitialized so init can run again.
 * A call from the wrong state only logs an error and raises nothing.
 */
using UnityEngine;

public class GameCondition 
{
	public delegate void GameEvent();  

	public static event GameEvent GameInit;
	public static event GameEvent GameStart;
	public static event GameEvent GameOver;
	public static event GameEvent GamePause;
	public static event GameEvent GameContinue;
	public static event GameEvent GameRestart;
	/// <summary>
	/// Starting as Uninitialized means init, over and restart are the only calls accepted first.
	/// </summary>
	static public GameConditionState CurrentGameConditionState=GameConditionState.Uninitialized;
	static public void TriggerGameInit(){
		if (CurrentGameConditionState == GameConditionState.Uninitialized) {
			CurrentGameConditionState = GameConditionState.Initialized;

			if (GameInit != null)
				GameInit ();
		} else {
			Debug.LogError("Current GameCondition: "+CurrentGameConditionState.ToString()+" ,can not be Trigger GameInit!");		
		}
	}
	static public void TriggerGameStart(){
		if (CurrentGameConditionState == GameConditionState.Initialized) {
			CurrentGameConditionState = GameConditionState.Gaming;
			
			if (GameStart != null)
				GameStart ();
		} else {
			Debug.LogError("Current GameCondition: "+CurrentGameConditionState.ToString()+" ,can not be Trigger GameStart!");		
		}
	}
	static public void TriggerGameOver(){
		// With no state check, a repeated call raises GameOver again.
		CurrentGameConditionState = GameConditionState.GameOver;
		if (GameOver != null)
			GameOver ();
	}
	static public void TriggerGamePause(){
		if (CurrentGameConditionState == GameConditionState.Gaming) {
			CurrentGameConditionState = GameConditionState.Pause;
			
			if (GamePause != null)
				GamePause ();
		} else {
			Debug.LogError("Current GameCondition: "+CurrentGameConditionState.ToString()+" ,can not be Trigger GamePause!");		
		}
	}
	static public void TriggerGameContinue(){
		if (CurrentGameConditionState == GameConditionState.Pause) {
			CurrentGameConditionState = GameConditionState.Gaming;
			
			if (GameContinue != null)
				GameContinue ();
		} else {
			Debug.LogError("Current GameCondition: "+CurrentGameConditionState.ToString()+" ,can not be Trigger GameContinue!");		
		}
	}
	static public void TriggerGameRestart(){
		CurrentGameConditionState = GameConditionState.Uninitialized;
		if (GameRestart != null)
			GameRestart ();
	}
}
