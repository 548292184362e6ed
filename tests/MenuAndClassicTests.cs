/*
 * Drives the menu and the classic mode through typed taps, drags and waits, then checks the
 * printed screen, the saved records and the block pool. The expected screen lines give the kind,
 * name, colour and coordinates of each shown item.
 */
using System.Linq;
using Xunit;

public class MenuAndClassicTests : Session
{
	[Fact]
	public void MenuShowsElevenButtonsAndDragBringsTheLowerOnes ()
	{
		string screen = Screen ();
		Assert.Contains ("sprite Button_Theme #000000FF 0 923 640 1136", screen);
		Assert.Contains ("text TextPrefab(Clone) #000000FF 320 816 经典", screen);
		Assert.DoesNotContain ("提示：开", screen);
		Assert.Equal (11, UIManagerButtons ());

		// Two drags scroll the menu's content to the limit Drag allows, so the lower buttons come
		// into view and the top one scrolls away.
		Type ("drag 320 100 0 900", "drag 320 100 0 900");
		screen = Screen ();
		Assert.Contains ("提示：开", screen);
		Assert.Contains ("音效：钢琴", screen);
		Assert.DoesNotContain ("自定义颜色", screen);
	}

	static int UIManagerButtons ()
	{
		// Button_Back is left out of the count, so eleven means the menu's own buttons.
		return UnityEngine.Object.FindObjectsOfType<tk2dUIItem> ().Count (item => item.gameObject.name.StartsWith ("Button_") && item.gameObject.name != "Button_Back");
	}

	[Fact]
	public void ClassicPlayedToRowFiftyShowsTimeAndSavesTheBest ()
	{
		// The classic button, a wait for the scene to change, then a tap to close the hint.
		Type ("tap 320 816", "wait 1", "tap 320 500");
		for (int i = 0; i < 50; i++) {
			TapGood ();
			Type ("wait 0.1");
		}
		Type ("wait 1");
		string screen = Screen ();
		Assert.Contains ("经典模式", screen);
		Assert.Matches ("text TextPrefab\\(Clone\\) #808080FF 320 710 \\d+\\.\\d{3}''", screen);
		Assert.Contains ("最佳: ", screen);
		Assert.True (SaveManager.GetTimeRecordForMode (GameMode.jingdian) > 0);
		Assert.Contains ("play cheer", printed.ToString ());
	}

	[Fact]
	public void ClassicWrongTapFlashesRedAndEndsInDefeat ()
	{
		Type ("tap 320 816", "wait 1", "tap 320 500");
		TapGood ();
		Type ("wait 0.3");
		BlockControl good = GameSceneManager.Instance.GoodQueue.Peek ();
		// (Column + 1) % 4 picks a neighbouring column: column 3 gives 0, so the tap lands at x =
		// 0 * 160 + 80 = 80, the middle of that 160-wide column.
		int wrongColumn = (good.Column + 1) % 4;
		Type ("tap " + (wrongColumn * 160 + 80) + " " + (UnityEngine.Camera.main.WorldToScreenPoint (good.transform.position).y));
		Type ("wait 0.1");
		Assert.Contains ("#FF0000FF", Screen ());
		Type ("wait 1.5");
		string screen = Screen ();
		Assert.Contains ("败了", screen);
		// A lost classic game saves no time, so the record stays at -1.
		Assert.Equal (-1, SaveManager.GetTimeRecordForMode (GameMode.jingdian));
	}

	[Fact]
	public void ClassicPoolIsHiddenAndReusedBlocksComeBackWithoutOverlays ()
	{
		Type ("tap 320 816", "wait 1", "tap 320 500");
		Assert.All (GameSceneManager.Instance.RecycleBlocks, block => Assert.False (block.activeSelf));
		for (int i = 0; i < 17; i++) {
			TapGood ();
			Type ("wait 0.1");
		}
		// Blocks reused from the pool must come back with no child overlays.
		Assert.All (GameSceneManager.Instance.GoodQueue, block => Assert.Equal (0, block.transform.childCount));
	}
}
