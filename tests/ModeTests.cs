using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ModeTests : Session
{
	/// <summary>
	/// Picks a mode from the menu (the lower ones after scrolling it to its end) and closes the hint.
	/// </summary>
	void Open (int y, bool lower = false)
	{
		if (lower)
			Type ("drag 320 100 0 900", "drag 320 100 0 900");
		Type ("tap 320 " + y, "wait 1", "tap 320 500");
	}

	/// <summary>
	/// Taps the odd block of the lowest row that many times, each once it is in the lower half.
	/// </summary>
	void Keep (int taps)
	{
		while (taps > 0)
			if (Camera.main.WorldToScreenPoint (GameSceneManager.Instance.GoodQueue.Peek ().transform.position).y < 568) {
				TapGood ();
				taps--;
			} else
				Type ("wait 0.05");
	}

	void Hit (int taps, string wait)
	{
		for (int i = 0; i < taps; i++) {
			TapGood ();
			Type ("wait " + wait);
		}
	}

	[Fact]
	public void ArcadeEndsWhenAGoodBlockLeavesTheBottomAndSavesTheCount ()
	{
		Open (603);
		Keep (3);
		Assert.DoesNotContain ("街机模式", Screen ());
		Type ("wait 3");
		string screen = Screen ();
		Assert.Matches ("sprite \\d+_\\d #FF0000FF 0 0 640 1136", screen);
		Assert.Contains ("320 966 街机模式", screen);
		Assert.Contains ("320 710 3\n", screen);
		Assert.Contains ("最佳: 3\n", screen);
		Assert.Equal (3, SaveManager.GetBlockRecordForMode (GameMode.jieji));
	}

	[Fact]
	public void ZenEndsAtThirtySecondsWithTheRowsHit ()
	{
		Open (389);
		Hit (5, "0.2");
		Type ("wait 28");
		string screen = Screen ();
		Assert.Matches ("text HintLabel #808080FF 320 1079 0\\.\\d{3}''", screen);
		Assert.DoesNotContain ("禅模式", screen);
		Type ("wait 1.5");
		screen = Screen ();
		Assert.Contains ("320 966 禅模式", screen);
		Assert.Contains ("320 710 5\n", screen);
	}

	[Fact]
	public void SpeedShowsAndKeepsTheSpeed ()
	{
		Open (176);
		Keep (3);
		Assert.Matches ("text HintLabel #808080FF 320 1079 3\\.0\\d/S", Screen ());
		Type ("wait 3");
		string screen = Screen ();
		string speed = Regex.Match (screen, "320 710 (\\d\\.\\d\\d)/S").Groups [1].Value;
		Assert.Contains ("320 966 极速模式", screen);
		Assert.Contains ("最佳: " + speed + "/S", screen);
		Assert.Equal (speed, SaveManager.GetTimeRecordForMode (GameMode.jisu).ToString ("0.00"));
	}

	[Fact]
	public void RelayRestartsItsTenSecondsAtTheFiftiethHit ()
	{
		Open (1100, true);
		Hit (49, "0.15");
		Assert.Matches ("320 1079 1\\.\\d{3}''", Screen ());
		Hit (1, "0.15");
		Assert.Matches ("320 1079 9\\.\\d{3}''", Screen ());
		Type ("wait 5");
		Assert.DoesNotContain ("接力模式", Screen ());
		Type ("wait 5.5");
		string screen = Screen ();
		Assert.Contains ("320 966 接力模式", screen);
		Assert.Contains ("320 710 50\n", screen);
	}

	[Fact]
	public void TrapEndsOnATapNearATrapRow ()
	{
		Open (960, true);
		Match trap;
		int hits = 0, middle;
		do {
			Keep (1);
			hits++;
			trap = Regex.Match (Screen (), "sprite \\d+_(\\d) #808080FF -?\\d+ (-?\\d+) -?\\d+ (-?\\d+)");
			middle = trap.Success ? (int.Parse (trap.Groups [2].Value) + int.Parse (trap.Groups [3].Value)) / 2 : 9999;
		} while (middle > 568);
		// Another column, 100 px below the middle of the trap row: within half a row of it.
		Type ("tap " + ((int.Parse (trap.Groups [1].Value) + 1) % 4 * 160 + 80) + " " + (middle - 100), "wait 0.1");
		Assert.Contains ("#FF0000FF", Screen ());
		Type ("wait 1.5");
		string screen = Screen ();
		Assert.Contains ("320 966 陷阱模式", screen);
		Assert.Contains ("320 710 " + hits + "\n", screen);
	}

	[Fact]
	public void DoubleTapNeedsTwoTapsOnAMidColourBlock ()
	{
		Open (747, true);
		while (!GameSceneManager.Instance.GoodQueue.Peek ().ShuangjiBlock)
			Keep (1);
		string block = "sprite " + GameSceneManager.Instance.GoodQueue.Peek ().name + " ";
		string count = Regex.Match (Screen (), "320 1079 (\\d+)").Groups [1].Value;
		Assert.Contains (block + "#808080FF", Screen ());
		Keep (1);
		string screen = Screen ();
		Assert.Contains (block + "#000000FF", screen);
		Assert.Contains ("320 1079 " + count + "\n", screen);
		Keep (1);
		Assert.Contains ("320 1079 " + (int.Parse (count) + 1) + "\n", Screen ());
		Type ("wait 3");
		Assert.Contains ("320 966 双击模式", Screen ());
	}

	/// <summary>
	/// With the interval fixed at 3 and the run at 2, rows 6 and 7 (the first rows Recycle adds) are
	/// good, 8 and 9 mid-coloured, then three good rows close the run and open the next gap.
	/// </summary>
	[Theory]
	[InlineData (960)]
	[InlineData (747)]
	public void RecycleMakesRunsOfMidColourRowsFromTheMinMaxFields (int button)
	{
		GameSceneManager game = GameSceneManager.Instance;
		game.MinXianjinInterval = game.MinShuangjiInterval = 3;
		game.MaxXianjinInterval = game.MaxShuangjiInterval = 4;
		game.MinXianjinLast = game.MinShuangjiLast = 2;
		game.MaxXianjinLast = game.MaxShuangjiLast = 3;
		Open (button, true);
		var mid = new SortedSet<int> ();
		int top = 0;
		while (top < 20) {
			foreach (Match row in Regex.Matches (Screen (), "sprite (\\d+)_\\d #(\\w+)")) {
				top = System.Math.Max (top, int.Parse (row.Groups [1].Value));
				if (row.Groups [2].Value == "808080FF")
					mid.Add (int.Parse (row.Groups [1].Value));
			}
			Keep (1);
		}
		Assert.Equal (new[] { 8, 9, 13, 14, 18, 19 }, mid.Where (row => row <= 20));
	}

	/// <summary>
	/// A first game sets the record; a worse second one (重来) leaves it and shows it as the best.
	/// </summary>
	[Theory]
	[InlineData (603, GameMode.jieji, "0")]
	[InlineData (176, GameMode.jisu, "0.00")]
	public void SaveCheckKeepsTheHigherRecord (int button, GameMode mode, string format)
	{
		Open (button);
		Keep (4);
		Type ("wait 4");
		float best = mode == GameMode.jisu ? SaveManager.GetTimeRecordForMode (mode) : SaveManager.GetBlockRecordForMode (mode);
		Type ("tap 491 284", "wait 0.5", "tap 320 500");
		Keep (1);
		Type ("wait 4");
		string screen = Screen ();
		Assert.Equal (best, mode == GameMode.jisu ? SaveManager.GetTimeRecordForMode (mode) : SaveManager.GetBlockRecordForMode (mode));
		Assert.Contains ("最佳: " + best.ToString (format), screen);
		Assert.DoesNotContain ("320 710 " + best.ToString (format), screen);
	}
}
