/*
 * Each test starts a fresh session with Play.NewSession and drives the play screen by tapping
 * objects by name. It then calls PlayScene.Open again to check what was saved, since that load
 * destroys the old scene and the new GameController starts from DataController and PlayerPrefs.
 * Play.Output captures the printed ad, scene, leaderboard and share calls for the checks.
 */
using System.Collections;
using Xunit;

public class ButtonTests
{
	/// <summary>
	/// A link gives both of its dots the same non-zero id, so the count of non-zero dots is halved:
	/// two links make four such dots and return 2.
	/// </summary>
	static int Links(GameController game)
	{
		int linked = 0;
		for (int r = 0; r < game.getBoardSize(); r++)
		{
			for (int c = 0; c < game.getBoardSize(); c++)
			{
				linked += game.getMatrixValueAt(r, c) != 0 ? 1 : 0;
			}
		}
		return linked / 2;
	}

	[Fact]
	public void Hint_PlacesItsShareOfTheAnswer_SetsTheButton_AndIsSaved()
	{
		Play.NewSession().SetPlayingBoard(4);
		GameController game = PlayScene.Open();

		PlayScene.Tap("HintBtn");
		Assert.Equal(1, Links(game));
		Assert.Equal("hintBtn1Sprite", Play.Sprite("HintBtn"));
		PlayScene.Tap("HintBtn");
		Assert.Equal(2, Links(game));

		// Reopening keeps both hints but sets the button back to hintBtn0Sprite.
		game = PlayScene.Open();
		Assert.Equal(2, Links(game));
		Assert.Equal("hintBtn0Sprite", Play.Sprite("HintBtn"));
	}

	[Fact]
	public void Hint_FirstEverIsAdFree_LaterOnesShowAnAd_AndAThirdDoesNothing()
	{
		DataController data = Play.NewSession();
		data.SetPlayingBoard(4);
		PlayScene.Open();

		Assert.DoesNotContain("ad: show", Play.Output(() => PlayScene.Tap("HintBtn")));
		Assert.Matches("ad: show (rewarded video|interstitial)", Play.Output(() => PlayScene.Tap("HintBtn")));
		// A third hint on the level shows no ad and leaves the saved count at 2.
		string third = Play.Output(() => PlayScene.Tap("HintBtn"));

		Assert.DoesNotContain("ad: show", third);
		Assert.Equal(2, data.GetUsingHintCount(4));
	}

	[Fact]
	public void Reload_ClearsTheBoard_PlacesTheHintsAgain_AndIsSaved()
	{
		Play.NewSession().SetPlayingBoard(4);
		PlayScene.Open();
		PlayScene.Tap("81213");
		PlayScene.Tap("ReloadBtn");
		Assert.Equal(0, Links(PlayScene.Open()));

		PlayScene.Tap("HintBtn");
		PlayScene.Tap("81213");
		PlayScene.Tap("ReloadBtn");

		GameController game = PlayScene.Open();
		Assert.Equal(1, Links(game));
		Assert.Equal("line_clicked", Play.Sprite("80001"));
	}

	[Fact]
	public void BoardSelection_OpensThePopup_AndAnotherBoardIsPlayedAtItsOwnLevel()
	{
		Play.NewSession();
		PlayScene.Open();
		// Level 0 of the 3 board has one link, dots (0,1) to (0,2), so this tap clears the level.
		PlayScene.Tap("80102");
		PlayScene.Open();

		PlayScene.Tap("BoardSelectBtn");
		Assert.Equal(8f, UnityEngine.GameObject.Find("boardSelectPopup").transform.localScale.x);
		Assert.Equal("board3BtnSprite", Play.Sprite("Board3Btn"));
		// While the popup is open, the tap leaves the line unlinked.
		PlayScene.Tap("80001");
		Assert.Equal("line", Play.Sprite("80001"));
		// The additive loading scene destroys nothing, and the next Open builds board 4 at its own
		// level 0.
		Assert.Contains("scene: LoadingScene Additive", Play.Output(() => PlayScene.Tap("Board4Btn")));

		GameController game = PlayScene.Open();
		Assert.Equal(4, game.getBoardSize());
		Assert.Equal(0, game.getCurrentLv());
		Assert.Equal("\n1\n1", Play.Text("QHint_0").text);
		PlayScene.Tap("BoardSelectBtn");
		PlayScene.Tap("BoardCloseBtn");
		Assert.False(Play.Shown("boardSelectPopup"));
	}

	[Fact]
	public void ChoosingTheBoardInPlay_OnlyClosesThePopup()
	{
		DataController data = Play.NewSession();
		GameController game = PlayScene.Open();
		PlayScene.Tap("BoardSelectBtn");

		string output = Play.Output(() => PlayScene.Tap("Board3Btn"));

		Assert.False(Play.Shown("boardSelectPopup") || game.isPaused);
		Assert.DoesNotContain("LoadingScene", output);
		Assert.Equal(3, data.GetCurrentBoardSize());
	}

	[Fact]
	public void ThePopupOpensByItself_OnThe4BoardAfterFive3BoardLevels_OnABiggerBoard_OnceASession()
	{
		DataController data = Play.NewSession();
		data.SetPlayingBoard(4);
		PlayScene.Open();
		Assert.False(Play.Shown("boardSelectPopup"));
		// Five cleared 3-board levels make the popup open by itself. The kept DataController's
		// flag stops it on the next Open, and a new session on board 5 opens it with no level
		// cleared.
		for (int i = 0; i < 5; i++)
		{
			data.IncreaseClearLevelNum(3);
		}
		PlayScene.Open();
		Assert.True(Play.Shown("boardSelectPopup"));
		PlayScene.Open();
		Assert.False(Play.Shown("boardSelectPopup"));

		Play.NewSession().SetPlayingBoard(5);
		PlayScene.Open();
		Assert.True(Play.Shown("boardSelectPopup"));
	}

	[Fact]
	public void LeaderBoardShareAndHome_HandOn_ButNotWhileTheResultIsLoading()
	{
		Play.NewSession();
		GameController game = PlayScene.Open();
		PlayScene.Tap("80102");

		Assert.Contains("leaderboard: show", Play.Output(() => PlayScene.Tap("LeaderBoardBtn")));
		Assert.Contains("share: " + Const.ANDROID_APP_STORE_URL, Play.Output(() => PlayScene.Tap("ShareBtn")));
		// The result coroutine is stopped after its first step, and while it waits, Next and the
		// leaderboard do nothing. Home still loads HomeScene, which destroys the GameController.
		IEnumerator loading = game.showResultPopup();
		loading.MoveNext();
		Assert.DoesNotContain("LoadingScene", Play.Output(() => PlayScene.Tap("NextBtn")));
		Assert.DoesNotContain("leaderboard: show", Play.Output(() => PlayScene.Tap("LeaderBoardBtn")));
		Assert.Contains("scene: HomeScene Single", Play.Output(() => PlayScene.Tap("HomeBtn")));
		Assert.False(Play.Shown("GameController"));
	}
}
