/*
 * Checks that the player is signed in at start, with the score-load lines printed, and that Rank
 * then Like print their lines in that order.
 */
using UnityEngine;
using Xunit;

public class LeaderboardTests : Session
{
	[Fact]
	public void PlayerSignsInAtStartAndRankOpensTheLeaderboard ()
	{
		Assert.True (Social.localUser.authenticated);
		// Dropping "\r" lets the expected text use "\n" alone, whatever line ending the printed
		// output carries.
		Assert.Contains ("Score Load Start.\nScore Load End.\nAuthenticated, checking achievements", printed.ToString ().Replace ("\r", ""));

		GameObject ui = UIManager.Instance.gameObject;
		ui.SendMessage ("OnClick_Rank");
		ui.SendMessage ("OnClick_Like");
		Assert.EndsWith ("leaderboard shown\nLike\n", printed.ToString ().Replace ("\r", ""));
	}
}
