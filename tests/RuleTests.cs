/*
 * Checks the game's rules by calling GameCondition, SaveManager and AllInfo directly and reading
 * what they print, with no taps on the screen. Refused calls are counted through the "ERROR: "
 * lines that Session captures from the console. That count only grows within a test, so each
 * expected count is a running total.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: GameCondition's transitions, SaveManager's records and defaults,
/// AllInfo's mode mappings.
/// </summary>
public class RuleTests : Session
{
	int Errors ()
	{
		// Counts every error printed since the session began, not just the ones from the latest
		// call.
		return Regex.Matches (printed.ToString (), "ERROR: ").Count;
	}

	[Fact]
	public void GameConditionAllowsOnlyItsTransitions ()
	{
		int pauses = 0;
		// Counts how often the pause event really fires, so refused pauses can be told apart from
		// accepted ones.
		GameCondition.GameEvent counter = () => pauses++;
		GameCondition.GamePause += counter;
		GameCondition.TriggerGameStart ();
		GameCondition.TriggerGamePause ();
		GameCondition.TriggerGameContinue ();
		Assert.Equal (GameConditionState.Uninitialized, GameCondition.CurrentGameConditionState);
		// From Uninitialized, start, pause and continue are each refused with one error, and the
		// state stays put.
		Assert.Equal (3, Errors ());

		GameCondition.TriggerGameInit ();
		GameCondition.TriggerGameInit ();
		Assert.Equal (GameConditionState.Initialized, GameCondition.CurrentGameConditionState);
		GameCondition.TriggerGameStart ();
		GameCondition.TriggerGamePause ();
		GameCondition.TriggerGamePause ();
		Assert.Equal (GameConditionState.Pause, GameCondition.CurrentGameConditionState);
		GameCondition.TriggerGameContinue ();
		Assert.Equal (GameConditionState.Gaming, GameCondition.CurrentGameConditionState);
		// The second init and the second pause add the two new errors, 3 + 2 = 5.
		Assert.Equal (5, Errors ());
		// Only the accepted pause fired the event.
		Assert.Equal (1, pauses);

		GameCondition.TriggerGameOver ();
		GameCondition.TriggerGameOver ();
		Assert.Equal (GameConditionState.GameOver, GameCondition.CurrentGameConditionState);
		GameCondition.TriggerGameRestart ();
		Assert.Equal (GameConditionState.Uninitialized, GameCondition.CurrentGameConditionState);
		// A second GameOver and the restart add no error, so the total stays at 5.
		Assert.Equal (5, Errors ());
		// The event is static, so the handler is removed to keep it from counting in later tests.
		GameCondition.GamePause -= counter;
	}

	[Fact]
	public void RecordsAreMinusOneUntilSavedClampedAtZeroAndKeptByType ()
	{
		Assert.Equal (-1, SaveManager.GetTimeRecordForMode (GameMode.jingdian));
		Assert.Equal (-1, SaveManager.GetBlockRecordForMode (GameMode.jieji));
		SaveManager.SetRecord (GameMode.jingdian, -2.5f);
		SaveManager.SetRecord (GameMode.jieji, -3);
		Assert.Equal (0, SaveManager.GetTimeRecordForMode (GameMode.jingdian));
		// Negative values are stored as 0, and the float and int overloads fill the time and block
		// records.
		Assert.Equal (0, SaveManager.GetBlockRecordForMode (GameMode.jieji));

		// An int written for a mode read as a time gives the default, not the int.
		SaveManager.SetRecord (GameMode.jisu, 5);
		// A record is kept by the type of its value.
		Assert.Equal (-1, SaveManager.GetTimeRecordForMode (GameMode.jisu));

		// A mode asked through the other kind of record is refused.
		Assert.Equal (0, SaveManager.GetTimeRecordForMode (GameMode.chan));
		Assert.Equal (0, SaveManager.GetBlockRecordForMode (GameMode.jingdian));
		// The two refused reads are the only errors in this test; the clamps and the type mismatch
		// print none.
		Assert.Equal (2, Errors ());
	}

	[Fact]
	public void SettingsHaveTheirDefaultsAndUnknownSoundModesArePiano ()
	{
		Assert.Equal (SoundMode.Piano, SaveManager.GetSoundMode ());
		Assert.True (SaveManager.GetHintOn ());
		Assert.Equal (new Color (0, 0, 0, 1), SaveManager.GetCurrentGoodColor ());
		Assert.Equal (new Color (1, 1, 1, 1), SaveManager.GetCurrentBadColor ());

		SaveManager.SetSoundMode (SoundMode.None);
		Assert.Equal (SoundMode.None, SaveManager.GetSoundMode ());
		SaveManager.SetSoundMode (SoundMode.Normal);
		Assert.Equal (SoundMode.Normal, SaveManager.GetSoundMode ());
		// Writes an int with no matching SoundMode straight into PlayerPrefs.
		PlayerPrefs.SetInt ("SoundMode", 7);
		Assert.Equal (SoundMode.Piano, SaveManager.GetSoundMode ());
		SaveManager.SetHintOn (false);
		Assert.False (SaveManager.GetHintOn ());
	}

	[Theory]
	[InlineData (GameMode.jingdian, RecycleMoveMode.MoveByClick, "经典模式")]
	[InlineData (GameMode.jieji, RecycleMoveMode.MoveByTime, "街机模式")]
	[InlineData (GameMode.chan, RecycleMoveMode.MoveByClick, "禅模式")]
	[InlineData (GameMode.jisu, RecycleMoveMode.MoveByTime, "极速模式")]
	[InlineData (GameMode.jieli, RecycleMoveMode.MoveByClick, "接力模式")]
	[InlineData (GameMode.xianjin, RecycleMoveMode.MoveByTime, "陷阱模式")]
	[InlineData (GameMode.shuangji, RecycleMoveMode.MoveByTime, "双击模式")]
	[InlineData ((GameMode)99, RecycleMoveMode.MoveByClick, "经典模式")]
	public void EachModeHasItsMoveModeAndName (GameMode mode, RecycleMoveMode moveMode, string name)
	{
		// Mode 99 has no mapping and falls back to MoveByClick and the first mode's name.
		Assert.Equal (moveMode, AllInfo.GetRecycleMoveModeByGameMode (mode));
		Assert.Equal (name, AllInfo.GetModeNameByMode (mode));
	}
}
