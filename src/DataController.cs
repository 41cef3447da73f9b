using System;
using UnityEngine;

/// <summary>
/// The player's progress and the level data, kept across scene loads. Progress lives in
/// PlayerPrefs under Const's keys, one key per board size where it is per board. The level in play
/// can be cached by PrepareLevelToPlay; GameController plays the cached level first.
/// </summary>
public class DataController : MonoBehaviour
{
	/// <summary>
	/// Set once the select-board popup has been shown this session, so it opens by itself only once.
	/// </summary>
	public bool isShowSelectBoardPopup;

	private int[] loadedQuestionArr;
	private int[,] loadedAnswerArr;

	private static readonly string[] CURRENT_LV_KEYS = { Const.CURRENT_LV_SIZE_3, Const.CURRENT_LV_SIZE_4, Const.CURRENT_LV_SIZE_5, Const.CURRENT_LV_SIZE_6, Const.CURRENT_LV_SIZE_7 };
	private static readonly string[] USING_HINT_KEYS = { Const.USING_HINT_3, Const.USING_HINT_4, Const.USING_HINT_5, Const.USING_HINT_6, Const.USING_HINT_7 };
	private static readonly string[] PASSED_LEVEL_KEYS = { Const.PASSED_LEVEL_BOARD_3_KEY, Const.PASSED_LEVEL_BOARD_4_KEY, Const.PASSED_LEVEL_BOARD_5_KEY, Const.PASSED_LEVEL_BOARD_6_KEY, Const.PASSED_LEVEL_BOARD_7_KEY };
	private static readonly string[] CLEAR_LV_NUM_KEYS = { Const.BOARD_3_CLEAR_LV_NUM, Const.BOARD_4_CLEAR_LV_NUM, Const.BOARD_5_CLEAR_LV_NUM, Const.BOARD_6_CLEAR_LV_NUM, Const.BOARD_7_CLEAR_LV_NUM };

	/// <summary>
	/// The answers of each board size from 3 to 7, in the id scheme of GameController's matrix: two
	/// neighbouring dots with the same non-zero id are linked. The clues are counted from them.
	/// </summary>
	private static readonly int[][][,] ANSWERS =
	{
		new int[][,]
		{
			new int[,] { { 0, 1, 1 }, { 0, 0, 0 }, { 0, 0, 0 } },
			new int[,] { { 1, 0, 0 }, { 1, 0, 2 }, { 0, 0, 2 } },
			new int[,] { { 1, 1, 0 }, { 0, 0, 2 }, { 3, 3, 2 } },
		},
		new int[][,]
		{
			new int[,] { { 1, 1, 0, 0 }, { 0, 0, 2, 2 }, { 3, 3, 0, 4 }, { 0, 0, 0, 4 } },
			new int[,] { { 1, 2, 2, 0 }, { 1, 0, 3, 4 }, { 5, 5, 3, 4 }, { 0, 6, 6, 0 } },
			new int[,] { { 0, 1, 2, 2 }, { 3, 1, 0, 4 }, { 3, 5, 5, 4 }, { 6, 6, 7, 7 } },
		},
		new int[][,]
		{
			new int[,] { { 1, 1, 0, 2, 3 }, { 4, 5, 6, 2, 3 }, { 4, 5, 6, 7, 7 }, { 8, 9, 0, 10, 10 }, { 8, 9, 0, 11, 11 } },
			new int[,] { { 0, 1, 0, 2, 2 }, { 3, 1, 4, 4, 0 }, { 3, 5, 6, 6, 7 }, { 8, 5, 9, 0, 7 }, { 8, 0, 9, 0, 0 } },
			new int[,] { { 1, 2, 2, 3, 3 }, { 1, 4, 4, 5, 5 }, { 6, 7, 8, 9, 0 }, { 6, 7, 8, 9, 10 }, { 11, 11, 12, 12, 10 } },
		},
		new int[][,]
		{
			new int[,] { { 1, 2, 3, 3, 4, 5 }, { 1, 2, 6, 6, 4, 5 }, { 7, 7, 8, 8, 9, 0 }, { 10, 11, 12, 0, 9, 0 }, { 10, 11, 12, 0, 13, 14 }, { 15, 15, 16, 16, 13, 14 } },
			new int[,] { { 1, 1, 2, 2, 3, 3 }, { 4, 4, 5, 5, 6, 6 }, { 7, 8, 8, 0, 9, 10 }, { 7, 11, 11, 12, 9, 10 }, { 13, 14, 15, 12, 16, 16 }, { 13, 14, 15, 0, 17, 17 } },
			new int[,] { { 1, 0, 2, 2, 0, 3 }, { 1, 4, 5, 6, 6, 3 }, { 0, 4, 5, 0, 7, 7 }, { 8, 8, 9, 9, 10, 10 }, { 0, 11, 11, 12, 12, 0 }, { 13, 13, 14, 14, 15, 15 } },
		},
		new int[][,]
		{
			new int[,] { { 1, 2, 3, 3, 4, 0, 5 }, { 1, 2, 6, 0, 4, 0, 5 }, { 7, 7, 6, 0, 8, 8, 9 }, { 10, 11, 12, 12, 13, 14, 9 }, { 10, 11, 15, 16, 13, 14, 0 }, { 17, 17, 15, 16, 0, 18, 18 }, { 0, 0, 19, 19, 20, 20, 0 } },
			new int[,] { { 0, 1, 1, 2, 2, 3, 3 }, { 4, 5, 0, 6, 7, 8, 8 }, { 4, 5, 0, 6, 7, 9, 0 }, { 10, 11, 12, 12, 13, 9, 14 }, { 10, 11, 15, 0, 13, 16, 14 }, { 17, 18, 15, 0, 0, 16, 19 }, { 17, 18, 20, 20, 0, 0, 19 } },
			new int[,] { { 1, 0, 0, 2, 0, 3, 4 }, { 1, 5, 5, 2, 6, 3, 4 }, { 0, 7, 7, 0, 6, 8, 8 }, { 0, 9, 9, 10, 11, 12, 12 }, { 13, 13, 0, 10, 11, 14, 14 }, { 15, 16, 17, 18, 18, 0, 0 }, { 15, 16, 17, 19, 19, 20, 20 } },
		},
	};

	/// <summary>
	/// Each start counts one login; GameController reads the count for the ad odds.
	/// </summary>
	void Start()
	{
		DontDestroyOnLoad(gameObject);
		PlayerPrefs.SetInt(Const.PLAYER_LOGIN_COUNT, PlayerPrefs.GetInt(Const.PLAYER_LOGIN_COUNT) + 1);
	}

	public int GetCurrentBoardSize()
	{
		return PlayerPrefs.GetInt(Const.PLAYING_BOARD_SIZE, 3);
	}

	/// <summary>
	/// The cached level belongs to the board in play, so it is prepared again for the new board.
	/// </summary>
	public void SetPlayingBoard(int boardSize)
	{
		PlayerPrefs.SetInt(Const.PLAYING_BOARD_SIZE, boardSize);
		PrepareLevelToPlay();
	}

	public int GetPlayerCurrentLevel(int boardSize)
	{
		return PlayerPrefs.GetInt(CURRENT_LV_KEYS[boardSize - 3]);
	}

	public int[] GetCurrentLoadedQuestionArr()
	{
		return loadedQuestionArr;
	}

	public int[,] GetCurrentLoadedAnswerArr()
	{
		return loadedAnswerArr;
	}

	/// <summary>
	/// The clues of a level: the links across each column gap, then across each row gap.
	/// </summary>
	public int[] GetQuestion(int boardSize, int level)
	{
		int[,] answer = GetAnswer(boardSize, level);
		int[] question = new int[2 * (boardSize - 1)];
		for (int i = 0; i < boardSize - 1; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (answer[j, i] != 0 && answer[j, i] == answer[j, i + 1])
				{
					question[i]++;
				}
				if (answer[i, j] != 0 && answer[i, j] == answer[i + 1, j])
				{
					question[boardSize - 1 + i]++;
				}
			}
		}
		return question;
	}

	public int[,] GetAnswer(int boardSize, int level)
	{
		return ANSWERS[boardSize - 3][level];
	}

	public void UnLoadCurrentLevelData()
	{
		loadedQuestionArr = null;
		loadedAnswerArr = null;
	}

	/// <summary>
	/// Caches the current level of the board in play.
	/// </summary>
	public void PrepareLevelToPlay()
	{
		int boardSize = GetCurrentBoardSize();
		int level = GetPlayerCurrentLevel(boardSize);
		loadedQuestionArr = GetQuestion(boardSize, level);
		loadedAnswerArr = GetAnswer(boardSize, level);
	}

	public int GetUsingHintCount(int boardSize)
	{
		return PlayerPrefs.GetInt(USING_HINT_KEYS[boardSize - 3]);
	}

	public void SetUsingHintCount(int boardSize, int hintCount)
	{
		PlayerPrefs.SetInt(USING_HINT_KEYS[boardSize - 3], hintCount);
	}

	public void ResetUsingHint(int boardSize)
	{
		SetUsingHintCount(boardSize, 0);
	}

	public int GetClearLevelNum(int boardSize)
	{
		return PlayerPrefs.GetInt(CLEAR_LV_NUM_KEYS[boardSize - 3]);
	}

	public void IncreaseClearLevelNum(int boardSize)
	{
		PlayerPrefs.SetInt(CLEAR_LV_NUM_KEYS[boardSize - 3], GetClearLevelNum(boardSize) + 1);
	}

	/// <summary>
	/// Adds the level to the board's comma-separated passed levels and makes the next level
	/// current, the first again after the last.
	/// </summary>
	public void SetPassedLevel(int boardSize, int level)
	{
		string key = PASSED_LEVEL_KEYS[boardSize - 3];
		string passed = PlayerPrefs.GetString(key);
		if (Array.IndexOf(passed.Split(','), level.ToString()) < 0)
		{
			PlayerPrefs.SetString(key, passed.Length == 0 ? level.ToString() : passed + "," + level);
		}
		PlayerPrefs.SetInt(CURRENT_LV_KEYS[boardSize - 3], (level + 1) % ANSWERS[boardSize - 3].Length);
	}

	public int GetPlayerTotalPoint()
	{
		return PlayerPrefs.GetInt(Const.PLAYER_TOTAL_POINT);
	}

	public void AddPlayerPoint(int point)
	{
		PlayerPrefs.SetInt(Const.PLAYER_TOTAL_POINT, GetPlayerTotalPoint() + point);
	}

	public void RequestBanner()
	{
		AdNetwork.RequestBanner();
	}

	public void showBannerView()
	{
		AdNetwork.ShowBanner();
	}

	public void RequestInterstitial()
	{
		AdNetwork.RequestInterstitial();
	}

	public void RequestRewardBasedVideo()
	{
		AdNetwork.RequestRewardedVideo();
	}

	public void ShowRewardedVideo()
	{
		AdNetwork.ShowRewardedVideo();
	}

	public void showInterstitialPopup()
	{
		AdNetwork.ShowInterstitial();
	}

	public void StartFbShare()
	{
		ShareDialog.Share(Const.ANDROID_APP_STORE_URL);
	}
}
