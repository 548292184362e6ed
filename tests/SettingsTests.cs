/*
 * Plays the game through typed commands and taps to check the settings screen. It covers the sound
 * mode cycle, the hint toggle, settings that outlast a rebuilt scene, and pause. A scene is
 * reached by going down to the settings or up back to the menu, then tapping buttons at fixed
 * screen points. The sounds are read from the "play" lines the program prints.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SettingsTests : PlaySession
{
	static string Plays (string output)
	{
		// Keeps only the sound lines, each ending in a newline, so one anchored regex can match
		// the exact sequence.
		return string.Concat (output.Split ('\n').Where (line => line.StartsWith ("play ")).Select (line => line + "\n"));
	}

	[Fact]
	public void SoundCyclesAndDecidesWhatTapsAndButtonsPlay ()
	{
		// Index mode is the setting in force before the button is pressed in that loop pass.
		string[] label = { "音效：钢琴", "音效：默认", "音效：关" };
		// a right tap, another, a wrong tap; then the 音效 button, in the mode it turns to
		string[] game = { "play [a-z]\nplay [a-z]\nplay error_piano\n", "play touch\nplay touch\nplay error\n", "" };
		// Pressing the button plays the sound of the mode it turns to; switching to off plays
		// nothing.
		string[] button = { "play touch\n", "", "play [a-z]\n" };
		for (int mode = 0; mode < 3; mode++) {
			Type (Down, Down);
			Assert.Contains (label [mode], Screen ());
			Type (Up, Up, "tap 320 816", "wait 1", "tap 320 500");
			Assert.Matches ("^" + game [mode] + "$", Plays (Output (() => {
				TapGood ();
				Type ("wait 0.2");
				TapGood ();
				Type ("wait 0.2");
				TapWrong ();
				Type ("wait 1.5", "key Escape", "wait 1", Down, Down);
			})));
			Assert.Matches ("^" + button [mode] + "$", Plays (Output (() => Type ("tap 320 533"))));
		}
		Assert.Contains ("音效：钢琴", Screen ());
		// After three presses the cycle is back at the first label, and the file holds that mode
		// as the int 1.
		Assert.Contains ("int\tSoundMode\t1", File.ReadAllText (dataFolder + "/PlayerPrefs.txt"));
	}

	[Fact]
	public void HintToggleDecidesWhetherAGameStartsWithItsHintPanel ()
	{
		Type (Down, Down, "tap 320 107");
		Assert.Contains ("提示：关", Screen ());
		Assert.False (SaveManager.GetHintOn ());
		Type (Up, Up, "tap 320 389", "wait 1");
		// With the hint off, the first tap counts at once and moves the touchable row to 2.
		Assert.DoesNotContain ("HintPanel", Screen ());
		TapGood ();
		Assert.Equal (2, GameSceneManager.Instance.CurrentTouchableRow);

		Type ("wait 0.2");
		TapWrong ();
		Type ("wait 1.5", "key Escape", "wait 1", Down, Down, "tap 320 107");
		Assert.Contains ("提示：开", Screen ());
		Assert.True (SaveManager.GetHintOn ());
		Type (Up, Up, "tap 320 389", "wait 1");
		// With the hint turned back on, the next game shows its hint text again.
		Assert.Contains ("30秒比拼极限手速", Screen ());
	}

	[Fact]
	public void ANewRunKeepsRecordColoursSoundModeAndHint ()
	{
		Type ("tap 320 603", "wait 1", "tap 320 500");
		TapGood ();
		TapWrong ();
		Type ("wait 1.5", "key Escape", "wait 1", "tap 320 1029", "wait 1", "tap 448 984", "tap 320 1079", "wait 1", Down, Down, "tap 320 533", "tap 320 107");

		// Rebuilds the scene and rereads PlayerPrefs from the same data folder, as a new run
		// would.
		Start ();
		Assert.Contains ("sprite Button_Theme #BF0000FF", Screen ());
		Type (Down, Down);
		string screen = Screen ();
		Assert.Contains ("音效：默认", screen);
		Assert.Contains ("提示：关", screen);
		Type (Up, Up, "tap 320 603", "wait 1");
		TapWrong ();
		Type ("wait 1.5");
		// The one right tap from the first round is kept as the best record.
		Assert.Contains ("最佳: 1", Screen ());
	}

	[Fact]
	public void PauseHoldsScrollingClockAndTapsUntilContinue ()
	{
		foreach (string mode in new[] { "tap 320 603", "tap 320 389" }) {	// 街机 scrolls, 禅 shows its clock
			Start ();
			Type (mode, "wait 1", "tap 320 500");
			TapGood ();
			Type ("wait 0.6");
			GameCondition.TriggerGamePause ();
			// The second pause is refused and prints one of the errors checked at the end.
			GameCondition.TriggerGamePause ();
			string paused = Screen ();
			TapGood ();
			Type ("wait 1");
			// While paused, neither the tap nor the wait changes the screen.
			Assert.Equal (paused, Screen ());
			Assert.Equal (GameConditionState.Pause, GameCondition.CurrentGameConditionState);

			GameCondition.TriggerGameContinue ();
			GameCondition.TriggerGameContinue ();
			TapGood ();
			Type ("wait 0.1");
			Assert.NotEqual (paused, Screen ());
			// One tap before the pause and one after it leave the touchable row at 3.
			Assert.Equal (3, GameSceneManager.Instance.CurrentTouchableRow);
		}
		Assert.Contains ("ERROR: Current GameCondition: Pause ,can not be Trigger GamePause!", printed.ToString ());
		Assert.Contains ("ERROR: Current GameCondition: Gaming ,can not be Trigger GameContinue!", printed.ToString ());
	}
}

public class SoundRuleTests : Session
{
	[Fact]
	public void PianoGoesOnPastTheEndOfASong ()
	{
		int from = printed.GetStringBuilder ().Length;
		for (int i = 0; i < 300; i++)
			SoundManager.Instance.BlockOnClickRight ();
		// Each of the 300 calls prints exactly one single-letter sound line, so the song never
		// runs out.
		Assert.Equal (300, Regex.Matches (printed.ToString ().Substring (from), "^play [a-z]$", RegexOptions.Multiline).Count);
	}
}
