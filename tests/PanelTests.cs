/*
 * Shared moves for the panel and settings tests, and the tests of the result panel, the colour
 * panel and the menu's share button. Each test types taps, keys and waits into the session, then
 * checks the printed screen, the saved files and the captured output. Output records how long the
 * printed text is before an action, so each check sees only what that action printed.
 */
using System;
using System.IO;
using BigGustave;
using UnityEngine;
using Xunit;

/// <summary>
/// A session with the moves the panel and settings tests share.
/// </summary>
public abstract class PlaySession : Session
{
	/// <summary>
	/// Two Down drags scroll the menu to its lower buttons, as in the menu tests.
	/// </summary>
	protected const string Down = "drag 320 100 0 900", Up = "drag 320 1000 0 -900";

	/// <summary>
	/// Taps a bad block of the lowest row, beside its good one.
	/// </summary>
	protected void TapWrong ()
	{
		Vector3 good = GameSceneManager.Instance.GoodQueue.Peek ().transform.position;
		// The tap moves one 160-wide column toward x = 0, so it hits a neighbour in the same row:
		// a good block at x = -80 gives a tap at x = 80.
		Type (TapAt (good + new Vector3 (good.x < 0 ? 160 : -160, 0, 0)));
	}

	/// <summary>
	/// What the program prints while it acts.
	/// </summary>
	protected string Output (Action act)
	{
		// The length taken before acting lets Substring return only the text printed afterwards.
		int from = printed.GetStringBuilder ().Length;
		act ();
		return printed.ToString ().Substring (from);
	}
}

public class PanelTests : PlaySession
{
	const string Classic = "tap 320 816", CloseHint = "tap 320 500";

	void LoseClassic ()
	{
		// Open classic, close the hint, tap a wrong block, then wait for the result panel to show.
		Type (Classic, "wait 1", CloseHint);
		TapWrong ();
		Type ("wait 1.5");
	}

	[Fact]
	public void ResultPanelShareRestartBackAndEscape ()
	{
		LoseClassic ();
		string screen = Screen ();
		Assert.Contains ("text TextPrefab(Clone) #808080FF 320 284 返回", screen);
		Assert.Contains ("text TextPrefab(Clone) #808080FF 491 284 重来", screen);
		Assert.Contains ("text TextPrefab(Clone) #808080FF 149 284 炫耀", screen);

		string home = dataFolder + "/home.png";
		// Sharing writes home.png into the data folder and prints the image path, the share text
		// and the result.
		string shared = Output (() => Type ("tap 149 284", "wait 0.1"));
		Png picture = Png.Open (File.ReadAllBytes (home));
		Assert.Equal ((640, 1136), (picture.Width, picture.Height));
		Assert.Contains ("image: " + home, shared);
		Assert.Contains ("content: #别踩彩块#经典模式!不服来战！", shared);
		Assert.Contains ("share result :", shared);

		// 重来 restarts the mode: its hint shows again and the result panel is gone.
		Type ("tap 491 284", "wait 1");
		screen = Screen ();
		Assert.Contains ("越快到终点越棒哦", screen);
		Assert.DoesNotContain ("炫耀", screen);
		Type (CloseHint);
		TapWrong ();
		// Escape on the result panel returns to the menu.
		Type ("wait 1.5", "key Escape", "wait 1");
		screen = Screen ();
		Assert.Contains ("text TextPrefab(Clone) #000000FF 320 816 经典", screen);
		Assert.DoesNotContain ("败了", screen);

		LoseClassic ();
		Type ("tap 320 284", "wait 1");
		screen = Screen ();
		Assert.Contains ("text TextPrefab(Clone) #000000FF 320 816 经典", screen);
		Assert.DoesNotContain ("返回", screen);
	}

	[Fact]
	public void ThemeTappedWhileTheMenuSlidesBackLeavesEscapeAlone ()
	{
		LoseClassic ();
		// The Theme tap comes 0.25 s into the one-second return to the menu; after Escape, the
		// menu must still be showing.
		Type ("tap 320 284", "wait 0.25", "tap 320 1029", "wait 1", "key Escape", "wait 1");
		Assert.Contains ("text TextPrefab(Clone) #000000FF 320 816 经典", Screen ());
	}

	[Fact]
	public void ColourSlidersAndRandomRecolourEverythingAndAreSaved ()
	{
		// The tap at 448 984 sets the good colour's red to 0.75, which prints as BF, since 0.75 *
		// 255 = 191.25 and rounds to 191 = BF.
		Type ("tap 320 1029", "wait 1", "tap 448 984");
		string screen = Screen ();
		Assert.Contains ("sprite GoodColorPanel #BF0000FF", screen);
		Assert.Contains ("text Text_Bad_Random #BF0000FF", screen);
		Assert.Contains ("text TextPrefab(Clone) #BF0000FF 320 1079 返回", screen);
		// PlayerPrefs.Save writes one tab-separated type, key and value line for each key.
		Assert.Contains ("float\tGoodColor_R\t0.75", File.ReadAllText (dataFolder + "/PlayerPrefs.txt"));

		Type ("tap 320 90");
		Color saved = SaveManager.GetCurrentBadColor ();
		// Each channel is scaled to 0..255, rounded and written as two hex digits: 0.5 gives
		// 127.5, which rounds to 128 = 80.
		string bad = string.Format ("#{0:X2}{1:X2}{2:X2}FF", (int)Math.Round (saved.r * 255), (int)Math.Round (saved.g * 255), (int)Math.Round (saved.b * 255));
		Assert.NotEqual ("#FFFFFFFF", bad);
		Assert.Contains ("sprite BadColorPanel " + bad, Screen ());

		Type ("tap 320 1079", "wait 1");
		screen = Screen ();
		Assert.Contains ("sprite Button_Theme #BF0000FF", screen);
		Assert.Contains ("text TextPrefab(Clone) " + bad + " 320 1029 自定义颜色", screen);
		Assert.Contains ("sprite Button_Jingdian " + bad, screen);
		Assert.Contains ("text TextPrefab(Clone) #BF0000FF 320 816 经典", screen);

		// After two Escapes from the colour panel, the menu still shows its 自定义颜色 button.
		Type ("tap 320 1029", "wait 1", "key Escape", "wait 1", "key Escape", "wait 1");
		Assert.Contains ("320 1029 自定义颜色", Screen ());
	}

	[Fact]
	public void MenuShareCopiesThePictureAndSharesTheDownloadText ()
	{
		// The share button sits below the first screen, so two Down drags come before the tap.
		string shared = Output (() => Type (Down, Down, "tap 320 320", "wait 0.1"));
		Png copy = Png.Open (File.ReadAllBytes (dataFolder + "/1.png"));
		Png source = Png.Open (File.ReadAllBytes (Application.streamingAssetsPath + "/1.png"));
		// The copy in the data folder must keep the streaming-assets picture's size.
		Assert.Equal ((source.Width, source.Height), (copy.Width, copy.Height));
		Assert.Contains ("image: " + dataFolder + "/1.png", shared);
		Assert.Contains ("content: #别踩彩块#我在玩别踩彩块！你还在等什么！下载链接: http://itunes.apple.com/app/idYOUR_APP_ID", shared);
		Assert.Contains ("share result :", shared);
	}
}
