/*
 * Tests the play screen through the Play and PlayScene helpers: each test starts a fresh session,
 * opens the scene, taps objects by name, then checks sprites, texts, visibility, captured output
 * and the DataController's saved progress. Opening the scene again shows what was stored.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void TapLinksTwoDots_AndIsSaved_ButNotWhereADotIsLinkedElsewhere()
	{
		Play.NewSession();
		PlayScene.Open();

		PlayScene.Tap("80001");
		PlayScene.Tap("80102");

		Assert.Equal("line_clicked", Play.Sprite("80001"));
		Assert.Equal("dot_clicked", Play.Sprite("dot3_01"));
		Assert.Equal("myFont1", Play.Text("QHint_0").font.name);
		Assert.Equal("line", Play.Sprite("80102"));
		Assert.Equal("dot", Play.Sprite("dot3_02"));
		// Reopening rebuilds the board from saved data, so the first link persists and the refused
		// one stays absent.
		PlayScene.Open();
		Assert.Equal("line_clicked", Play.Sprite("80001"));
		Assert.Equal("line", Play.Sprite("80102"));
	}

	[Fact]
	public void Win_AwardsPoints_ShowsTheResult_AndPreparesTheNextLevel()
	{
		DataController data = Play.NewSession();
		PlayScene.Open();

		// On a fresh session one tap on 80102 completes the level, so this single call triggers
		// the win.
		string output = Play.Output(() => PlayScene.Tap("80102"));

		Assert.Equal("You got       +12pts", Play.Text("PointText").text);
		Assert.Equal("Total            12pts", Play.Text("TotalPointText").text);
		Assert.True(Play.Shown("star_1") && Play.Shown("star_2") && Play.Shown("star_3"));
		Assert.True(Play.Shown("NextBtn") && Play.Shown("LeaderBoardBtn"));
		Assert.Contains("leaderboard: score 12", output);
		Assert.Contains("sound: winSound", output);
		Assert.Equal(1, data.GetClearLevelNum(3));
		Assert.Equal(1, data.GetPlayerCurrentLevel(3));
		// The loaded answer is already that of level index 1, the next level.
		Assert.Equal(data.GetAnswer(3, 1), data.GetCurrentLoadedAnswerArr());
	}

	[Fact]
	public void NextButton_ThenThePlayScreenPlaysTheNextLevel()
	{
		Play.NewSession();
		PlayScene.Open();
		PlayScene.Tap("80102");

		string output = Play.Output(() => PlayScene.Tap("NextBtn"));
		Assert.Contains("scene: LoadingScene Additive", output);
		Assert.False(Play.Shown("HintBtn"));

		// Level index 1 displays as "stage\n2".
		GameController game = PlayScene.Open();
		Assert.Equal(1, game.getCurrentLv());
		Assert.Equal("stage\n2", Play.Text("lv_index2").text);
		Assert.Equal("  1", Play.Text("QHint_2").text);
		Assert.True(Play.Shown("tutorHand2"));
	}

	[Fact]
	public void RightCountsInOtherRuns_NeitherWinNorMeetTheClue()
	{
		Play.NewSession().SetPlayingBoard(4);
		GameController game = PlayScene.Open();

		foreach (string line in new[] { "80001", "81011", "81213", "92333" })
		{
			PlayScene.Tap(line);
		}

		// The line counts can match the clue without matching the answer, so checkOk4 passes while
		// the level stays unfinished.
		Assert.True(game.checkOk4());
		Assert.False(game.isFinish);
		Assert.Equal("myFont1", Play.Text("QHint_0").font.name);
		Assert.False(Play.Shown("resultPopup"));
	}

	[Fact]
	public void Points_FollowTheBoardAndTheHintsUsed()
	{
		DataController data = Play.NewSession();
		data.SetPlayingBoard(7);
		GameController game = PlayScene.Open();
		// The board popup is closed first so the hint button can receive the tap.
		PlayScene.Tap("BoardCloseBtn");
		PlayScene.Tap("HintBtn");

		Play.Solve(game, data.GetAnswer(7, 0));

		// Board 7 with one hint yields 24 points, against 12 for the unhinted first board.
		Assert.Equal("You got       +24pts", Play.Text("PointText").text);
		Assert.Equal(24, data.GetPlayerTotalPoint());
	}
}
