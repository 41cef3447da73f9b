/*
 * Runs one puzzle level on a square grid of dots: the player links neighbouring dots, and each gap
 * between two dot columns or two dot rows has a clue. A clue gives how many links cross that gap
 * and the lengths of its runs of consecutive links. Start takes the board size, level and question
 * and answer arrays from the scene's DataController, derives the run clues from the answer, shows
 * them, and redraws any link matrix saved in PlayerPrefs for that board size. The shared state is
 * matrix: each link stores one id in both of its cells, and dots, lines and clue labels are found
 * by names built from coordinates, so the reset, restore and hint passes rewrite matrix and then
 * repaint sprites and clue fonts from it. processLineClick either saves the matrix or, when every
 * clue matches, records the win, awards points and starts the result coroutines, while hints and
 * reload rebuild the matrix from a fraction of the answer's links.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Looked up in the scene at Start; when none is found the scene switches to StartScene and
	/// returns, so the other methods rely on it being set.
	/// </summary>
	private DataController dataController;
	private AudioSource audioSource;

	public AudioClip clickSound;
	public AudioClip winSound;

	/// <summary>
	/// Board-select button sprites, picked by updateHUDBoard one step below the dot count: a board
	/// with 3 dots per side gets boardBtnSize2 and a board with 7 gets boardBtnSize6.
	/// </summary>
	public Sprite boardBtnSize2;
	public Sprite boardBtnSize3;
	public Sprite boardBtnSize4;
	public Sprite boardBtnSize5;
	public Sprite boardBtnSize6;

	/// <summary>
	/// hintBtn1Sprite is set after one hint and hintBtn0Sprite after two, both in Start and in
	/// showHint.
	/// </summary>
	public Sprite hintBtn2Sprite;
	public Sprite hintBtn1Sprite;
	public Sprite hintBtn0Sprite;

	/// <summary>
	/// Horizontal link sprites for the objects named "8" + row + col + row + (col+1); line is the
	/// unlinked look and line_clicked the linked one.
	/// </summary>
	public Sprite line;
	public Sprite line_clicked;
	public Sprite line_correct;

	/// <summary>
	/// Vertical link sprites for the objects named "9" + row + col + (row+1) + col, used in the
	/// same way as the horizontal set.
	/// </summary>
	public Sprite line2;
	public Sprite line2_clicked;
	public Sprite line2_correct;

	/// <summary>
	/// dot is used while the cell's matrix value is 0, and dot_clicked once the cell holds a link
	/// id.
	/// </summary>
	public Sprite dot;
	public Sprite dot_clicked;
	public Sprite dot_correct;

	/// <summary>
	/// Returned by getSpriteByNum for values 0 to 7.
	/// </summary>
	public Sprite sprite_num0;
	public Sprite sprite_num1;
	public Sprite sprite_num2;
	public Sprite sprite_num3;
	public Sprite sprite_num4;
	public Sprite sprite_num5;
	public Sprite sprite_num6;
	public Sprite sprite_num7;

	/// <summary>
	/// Returned by getSpriteCorrectByNum for values 0 to 7.
	/// </summary>
	public Sprite sprite_num0_correct;
	public Sprite sprite_num1_correct;
	public Sprite sprite_num2_correct;
	public Sprite sprite_num3_correct;
	public Sprite sprite_num4_correct;
	public Sprite sprite_num5_correct;
	public Sprite sprite_num6_correct;
	public Sprite sprite_num7_correct;

	//PopUp
	public GameObject resultPopup;
	public GameObject popupBackLayer;

	public GameObject boardSelectPopup;

	//Board Selector
	public GameObject gameBoard3;
	public GameObject gameBoard4;
	public GameObject gameBoard5;
	public GameObject gameBoard6;
	public GameObject gameBoard7;

	//HUD Image and Icon
	public Sprite level_dot_disable;
	public Sprite level_dot_enable;
	public Sprite level_dot_current;

	public GameObject star_1;
	public GameObject star_2;
	public GameObject star_3;

	public GameObject leaderBoardBtn;
	public GameObject hintBtn;
	public GameObject nextBtn;

	private GameObject activeGameBoard;

	public GameObject tutorialLv1;
	public GameObject tutorialLv2;

	public GameObject tutorHand1;
	public GameObject tutorHand2;

	public GameObject tutorHand3;
	public GameObject tutorHand4;
	#region Game variable
	/// <summary>
	/// boardSize is the number of dots per side, from 3 to 7; it sets the matrix dimensions, and
	/// the checkOk methods read 2*(boardSize-1) clues from questionArr.
	/// </summary>
	private int currentLv, boardSize;
	/// <summary>
	/// Clue totals: index c below Length/2 counts horizontal links between dot columns c and c+1,
	/// and index Length/2 + r counts vertical links between dot rows r and r+1.
	/// </summary>
	private int[] questionArr;
	/// <summary>
	/// Solution grid in the same layout as matrix: two adjacent cells holding the same non-zero
	/// value form a link.
	/// </summary>
	private int[,] answerArr;
	/// <summary>
	/// For each clue, the lengths of its runs of consecutive links in answerArr, in scan order,
	/// packed from slot 0 with the remaining slots left at 0.
	/// </summary>
	private int[,] questionHint;
	/// <summary>
	/// The player's links, indexed [row, col]. A link writes one id into both of its cells and 0
	/// means unlinked; two neighbours count as linked only when their values are equal and
	/// non-zero.
	/// </summary>
	private int[,] matrix;
	/// <summary>
	/// Last id handed out. New links use ++matrixCount so each gets a fresh id;
	/// ConvertStringToMatrix raises it to the largest restored id and resetMatrixAndDisplay sets it
	/// back to 0.
	/// </summary>
	private int matrixCount;
	/// <summary>
	/// Set on a win; once true, the tutorial blink coroutine stops changing the line sprite.
	/// </summary>
	public bool isFinish;
	/// <summary>
	/// True while the board-select popup is open, cleared by hideBoardSelectPopup.
	/// </summary>
	public bool isPaused;
	/// <summary>
	/// Hint count copied at the win before DataController's count is reset, so showResultPopup can
	/// still score with it.
	/// </summary>
	private int hintCountForResult;
	/// <summary>
	/// myFont2 marks a clue whose count and runs match the matrix, or a zero clue on a cleared
	/// board; myFont1 is used for every other clue.
	/// </summary>
	public Font myFont1;
	public Font myFont2;
	public Sprite board3BtnSprite;
	public Sprite board4BtnSprite;
	public Sprite board5BtnSprite;
	public Sprite board6BtnSprite;
	public Sprite board7BtnSprite;

	/// <summary>
	/// True while showResultPopup runs; the leaderboard, share and next handlers return early until
	/// it clears.
	/// </summary>
	private bool isLoadingResultPopup;
	#endregion

	#region Tutorial's variable
	public bool isDoneStep11;
	public bool isDoneStep12;
	public bool isDoneStep13;

	public bool isDoneStep21;
	public bool isDoneStep22;
	#endregion

	void Start()
	{
		// Hands, popups and all five boards start hidden; only the board for the current size is
		// shown further down.
		audioSource = GetComponent<AudioSource>();
		tutorHand1.SetActive(false);
		tutorHand2.SetActive(false);
		tutorHand3.SetActive(false);
		tutorHand4.SetActive(false);
		hideResultPopup();
		hideBoardSelectPopup();

		gameBoard3.SetActive(false);
		gameBoard4.SetActive(false);
		gameBoard5.SetActive(false);
		gameBoard6.SetActive(false);
		gameBoard7.SetActive(false);

		//Get current playing data
		dataController = FindObjectOfType<DataController>();
		// Without a DataController no level data can be read, so the scene falls back to
		// StartScene and stops here.
		if (dataController == null)
		{
			SceneManager.LoadScene("StartScene", LoadSceneMode.Single);
			return;
		}
		boardSize = dataController.GetCurrentBoardSize();
		// Allocated before RestoreSaveMatrix writes into it.
		matrix = new int[boardSize, boardSize];
		currentLv = dataController.GetPlayerCurrentLevel(boardSize);

		// Level data already loaded in DataController is preferred; only when either array is null
		// or empty are both fetched again by size and level.
		questionArr = dataController.GetCurrentLoadedQuestionArr();
		answerArr = dataController.GetCurrentLoadedAnswerArr();

		if ((questionArr == null || questionArr.Length == 0 || answerArr == null || answerArr.Length == 0))
		{
			questionArr = dataController.GetQuestion(boardSize, currentLv);
			answerArr = dataController.GetAnswer(boardSize, currentLv);
		}

		//Show Correct Board
		activeGameBoard = getActiveGameBoard(boardSize);
		activeGameBoard.SetActive(true);
		updateHUDBoard();

		//Import Data and init matrix display
		initQuestionHint();
		resetTextNum();
		displayQuestionHint();
		//Update UI
		int hintCount = dataController.GetUsingHintCount(boardSize);
		Debug.Log("INIT hintCount=" + hintCount);
		if (hintCount == 1)
		{
			Image i = GameObject.Find("HintBtn").GetComponent<Image>();
			i.sprite = hintBtn1Sprite;
		}
		else if (hintCount == 2)
		{
			Image i = GameObject.Find("HintBtn").GetComponent<Image>();
			i.sprite = hintBtn0Sprite;
		}

		// Restore
		RestoreSaveMatrix();

		if (boardSize == 4)			// Board 2x2 && already clear level 5 and not yet shown select board popup.
		{
			// The popup is shown once per DataController flag: on a 4-dot board only after 5
			// levels of the 3-dot board are cleared, and on larger boards on the first visit.
			if (!dataController.isShowSelectBoardPopup && dataController.GetClearLevelNum(3) == 5) 
			{
				showBoardSelectPopup();
				dataController.isShowSelectBoardPopup = true;
			}
		} else if (boardSize > 4)
		{
			if (!dataController.isShowSelectBoardPopup)
			{
				showBoardSelectPopup();
				dataController.isShowSelectBoardPopup = true;
			}
		}

		// Banner, interstitial and rewarded video are requested here so showResultPopup and
		// HintBtnClick can show them later.
		dataController.RequestBanner();
		dataController.showBannerView ();

		dataController.RequestInterstitial();
		dataController.RequestRewardBasedVideo();

		Util.LogBasicInfo(Const.AEVENT_START_BOARD);
	}

	private bool RestoreSaveMatrix()
	{
		// PlayerPrefs.GetString returns an empty string for a missing key, and ResetMatrixString
		// writes an empty string after a win; both cases mean there is nothing to restore.
		string key = "save_data_board_" + boardSize;
		String str = PlayerPrefs.GetString(key);
		Debug.Log("Saved str=" + str);
		if (str != null && !str.Equals(String.Empty))
		{
			ConvertStringToMatrix(str);
			RestoreBoardDisplay();

			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// Called after every move that does not win, every hint and every reload, so reopening the scene
	/// restores the exact link ids.
	/// </summary>
	private void SaveMatrixString()
	{
		// Each board size has its own key, so progress on one board size is kept apart from the
		// others.
		string str = ConvertMatrixToString();
		string key = "save_data_board_" + boardSize;
		PlayerPrefs.SetString(key, str);
	}

	private void ResetMatrixString()
	{
		// Cleared on a win so the next level opens with an empty board.
		string key = "save_data_board_" + boardSize;
		PlayerPrefs.SetString(key, string.Empty);
	}

	private string ConvertMatrixToString()
	{
		// Row-major and comma separated: a 3x3 matrix with one link of id 1 between [0,0] and
		// [0,1] gives "1,1,0,0,0,0,0,0,0".
		string str = string.Empty;
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (i == 0 && j == 0)
				{
					str = str + matrix[i, j];
				}
				else
				{
					str = str + ',' + matrix[i, j];
				}
			}
		}
		return str;
	}

	private void ConvertStringToMatrix(String str)
	{
		// Inverse of ConvertMatrixToString: element k goes to [k / boardSize, k % boardSize], so
		// on a 3x3 board k = 5 lands at [1,2]. The string has to come from the same board size,
		// which the per-size key provides.
		String[] numArr = str.Split(',');

		int row = 0;
		int col = 0;
		for (int k = 0; k < numArr.Length; k++)
		{
			row = k / boardSize;
			col = k % boardSize;
			matrix[row, col] = int.Parse(numArr[k]);
			Debug.Log("[row,col]=" + row + "," + col + "=>" + matrix[row, col]);
			// Tracks the largest restored id so that links made later by toggleMatrixValueAt do
			// not reuse an existing id.
			if (matrixCount < matrix[row, col])
			{
				matrixCount = matrix[row, col];
			}
		}
	}

	/// <summary>
	/// Builds questionHint from answerArr. For a column clue it walks down the rows and counts
	/// consecutive rows linked across the gap; a run is stored when an unlinked row ends it or the
	/// last row is reached. Example on 4 dots with links across column gap 0 in rows 0, 1 and 3:
	/// row 2 closes a run of 2 and row 3 closes a run of 1, giving {2, 1}. Row clues scan across
	/// the columns in the same way.
	/// </summary>
	private void initQuestionHint()
	{
		int totalQuestion = questionArr.Length;
		// Sized Length by Length, which is more slots than a clue can fill; the unused slots stay
		// 0, and displayQuestionHint and checkSameHint treat 0 as the end.
		questionHint = new int[totalQuestion, totalQuestion];

		for (int i = 0; i < totalQuestion; i++)
		{
			int result = questionArr[i];
			if (i < totalQuestion / 2)
			{
				int col = i;

				int count = 0;
				int indexHint = 0;
				for (int row = 0; row < boardSize; row++)
				{
					if (answerArr[row, col] != 0 && answerArr[row, col] == answerArr[row, col + 1])
					{
						count++;
					}
					if (answerArr[row, col] == 0 || answerArr[row, col] != answerArr[row, col + 1] || row == (boardSize - 1))
					{
						if (count > 0)
						{
							Debug.Log("question " + i + ":" + count);
							questionHint[i, indexHint] = count;
							indexHint++;
							count = 0;
						}
					}
				}
			}
			else
			{
				// Row clues follow the column clues, so clue i covers dot rows row and row+1.
				int row = i - (totalQuestion / 2);

				int count = 0;
				int indexHint = 0;
				for (int col = 0; col < boardSize; col++)
				{
					if (answerArr[row, col] != 0 && answerArr[row, col] == answerArr[row + 1, col])
					{
						count++;
					}
					if (answerArr[row, col] == 0 || answerArr[row, col] != answerArr[row + 1, col] || col == (boardSize - 1))
					{
						if (count > 0)
						{
							Debug.Log("question " + i + ":" + count);
							questionHint[i, indexHint] = count;
							indexHint++;
							count = 0;
						}
					}
				}
			}

		}
	}

	/// <summary>
	/// Column clues stack their runs with a newline before each one. Row clues put their runs on
	/// one line, separated by two spaces on 3- and 4-dot boards and by one space on larger boards.
	/// A clue with no runs shows "0", and clue i is written to the object named "QHint_" + i.
	/// </summary>
	private void displayQuestionHint()
	{
		int totalQuestion = questionArr.Length;
		for (int i = 0; i < totalQuestion; i++)
		{
			string str = string.Empty;
			int countHintForThisQuestion = 0;
			for (int j = 0; j < totalQuestion; j++)
			{
				if (questionHint[i, j] != 0)
				{
					if (i < (totalQuestion / 2))
					{
						str += "\n" + questionHint[i, j];
					}
					else
					{
						if (boardSize == 3)
						{
							str += "  " + questionHint[i, j];
						}
						else if (boardSize == 4)
						{
							str += "  " + questionHint[i, j];
						}
						else
						{
							str += " " + questionHint[i, j];
						}
					}

					countHintForThisQuestion += 1;
				}
			}
			if (countHintForThisQuestion < 1)
			{
				str = "0";
			}
			Text text = GameObject.Find("QHint_" + i).gameObject.GetComponent<Text>();
			text.text = str;
		}

	}

	/// <summary>
	/// Sets each clue's base font: myFont2 for a zero clue, which a board with no links already
	/// satisfies, and myFont1 for any other clue.
	/// </summary>
	private void resetTextNum()
	{
		int totalQuestion = questionArr.Length;
		for (int i = 0; i < totalQuestion; i++)
		{
			if (questionArr[i] == 0)
			{
				Text text = GameObject.Find("QHint_" + i).gameObject.GetComponent<Text>();
				text.font = myFont2;
			}
			else
			{
				Text text = GameObject.Find("QHint_" + i).gameObject.GetComponent<Text>();
				text.font = myFont1;
			}
		}
	}

	private string getNumberPrefix()
	{
		return "num" + boardSize + "_";
	}

	/// <summary>
	/// Dot objects are named prefix + row + col, so on 4 dots the cell [2,3] is "dot4_23". The
	/// digits are joined without separators, which holds only while coordinates stay single digits.
	/// </summary>
	private string getDotPrefix()
	{
		return "dot" + boardSize + "_";
	}

	/// <summary>
	/// Maps a dot count from 3 to 7 to its board object; any other value logs an error and returns
	/// null.
	/// </summary>
	public GameObject getActiveGameBoard(int boardSize)
	{
		if (boardSize == 3)
		{
			return gameBoard3;
		}
		else if (boardSize == 4)
		{
			return gameBoard4;
		}
		else if (boardSize == 5)
		{
			return gameBoard5;
		}
		else if (boardSize == 6)
		{
			return gameBoard6;
		}
		else if (boardSize == 7)
		{
			return gameBoard7;
		}
		Debug.LogError("getActiveGameBoard board size is wrong:" + boardSize);
		return null;
	}

	public void hideBoardSelectPopup()
	{
		// Clears isPaused, which showBoardSelectPopup sets.
		isPaused = false;
		boardSelectPopup.SetActive(false);
		popupBackLayer.SetActive(false);
	}
	public void showBoardSelectPopup()
	{

		// Sets the flag itself as well, so opening the popup from the change-board button also
		// stops Start from showing it again.
		dataController.isShowSelectBoardPopup = true;
		isPaused = true;
		Util.LogClickBtn(Const.INDEX_BTN_CHANGE_BOARD);
		boardSelectPopup.SetActive(true);
		popupBackLayer.SetActive(true);

		// Gives the current size's button its own sprite so the player can see which board is
		// active.
		if (boardSize == 3)
		{
			Image image = GameObject.Find("Board3Btn").GetComponent<Image>();
			image.sprite = board3BtnSprite;
		}
		else if (boardSize == 4)
		{
			Image image = GameObject.Find("Board4Btn").GetComponent<Image>();
			image.sprite = board4BtnSprite;
		}
		else if (boardSize == 5)
		{
			Image image = GameObject.Find("Board5Btn").GetComponent<Image>();
			image.sprite = board5BtnSprite;
		}
		else if (boardSize == 6)
		{
			Image image = GameObject.Find("Board6Btn").GetComponent<Image>();
			image.sprite = board6BtnSprite;
		}
		else if (boardSize == 7)
		{
			Image image = GameObject.Find("Board7Btn").GetComponent<Image>();
			image.sprite = board7BtnSprite;
		}

		// Two tweens on the popup: scale 6 straight away, then scale 8 after 0.1 s.
		iTween.ScaleTo(boardSelectPopup, iTween.Hash("x", 6f, "y", 6f, "z", 6f, "delay", 0f, "easetype", iTween.EaseType.easeOutSine));
		iTween.ScaleTo(boardSelectPopup, iTween.Hash("x", 8f, "y", 8f, "z", 8f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutSine));
	}
	public void hideResultPopup()
	{
		resultPopup.SetActive(false);
		popupBackLayer.SetActive(false);
	}
	/// <summary>
	/// Coroutine started by showWinAnimation after a win. It recomputes the score with the same
	/// rules processLineClick used when it added the points, then opens the popup, reveals one star
	/// every 0.25 s, fills in the point texts and may show an ad. isLoadingResultPopup holds the
	/// popup's buttons until the end.
	/// </summary>
	public IEnumerator showResultPopup()
	{

		isLoadingResultPopup = true;
		hintBtn.SetActive(false);
		nextBtn.SetActive(true);
		//Calculate Score
		int starNum = 3 - hintCountForResult;
		int pointNum = ((boardSize - 1) * starNum);
		if (boardSize == 7)
		{
			if (starNum == 3)
			{
				pointNum = pointNum * 10;
			}
			else if (starNum == 2)
			{
				pointNum *= 2;
			}
		}
		else if (boardSize == 6)
		{
			if (starNum == 3)
			{
				pointNum = pointNum * 4;
			}

		}
		else
		{
			if (starNum == 3)
			{
				pointNum *= 2;
			}
		}
		Debug.Log("hintcount=" + hintCountForResult + ", pointnum=" + pointNum + ",starNum=" + starNum);
		//Display Data
		resultPopup.SetActive(true);
		popupBackLayer.SetActive(true);
		// Two tweens on the result popup: scale 1 straight away, then scale 14 after 0.1 s.
		iTween.ScaleTo(resultPopup, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "delay", 0f, "easetype", iTween.EaseType.easeOutSine));
		iTween.ScaleTo(resultPopup, iTween.Hash("x", 14.0f, "y", 14.0f, "z", 14.0f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutSine));

		yield return new WaitForSeconds(0.5f);
		// Stars appear in the order star_2, star_1, star_3, one per star earned, so a single star
		// shows only star_2.
		for (int starCount = 1; starCount <= starNum; starCount++)
		{
			if (starCount == 1)
			{
				star_2.SetActive(true);
			}
			else if (starCount == 2)
			{
				star_1.SetActive(true);
			}
			else if (starCount == 3)
			{
				star_3.SetActive(true);
			}
			yield return new WaitForSeconds(0.25f);
		}
		yield return new WaitForSeconds(0.1f);
		leaderBoardBtn.SetActive(true);
		for (int i = 0; i < (resultPopup.transform.childCount - 1); i++)
		{
			if (resultPopup.transform.GetChild(i).name == "TotalPointText")
			{
				// GetPlayerTotalPoint already includes this level's points, because
				// processLineClick added them before this coroutine started.
				resultPopup.transform.GetChild(i).transform.GetComponent<Text>().text = "Total            " + dataController.GetPlayerTotalPoint() + "pts";
			}
			else if (resultPopup.transform.GetChild(i).name == "PointText")
			{
				string text = "You got       +" + pointNum + "pts";
				resultPopup.transform.GetChild(i).transform.GetComponent<Text>().text = text;
			}
		}

		// Display ADS
		if (boardSize > 3)
		{
			int prob = UnityEngine.Random.Range(0, 100);
			int probBegin = 10;
			int probEnd = 60;
			if (boardSize == 4)
			{
				probBegin = 2;
				probEnd = 20;
			}
			else if (boardSize == 5)
			{
				probBegin = 4;
				probEnd = 30;
			}
			else if (boardSize == 6)
			{
				probBegin = 6;
				probEnd = 40;
			}
			else if (boardSize == 7)
			{
				probBegin = 8;
				probEnd = 60;
			}

			// A player with fewer than two logins gets the 2 and 20 split whatever the board size.
			int playLoginCount = PlayerPrefs.GetInt(Const.PLAYER_LOGIN_COUNT);
			if (playLoginCount < 2)
			{
				probBegin = 2;
				probEnd = 20;
			}

			if (prob < probBegin) // Show Video
			{
				dataController.ShowRewardedVideo();
			}
			else if (prob < probEnd) // Show Interstitial
			{
				dataController.showInterstitialPopup();
			}
		}

		isLoadingResultPopup = false;

	}

	/// <summary>
	/// Button Events
	/// </summary>
	public void OnShowLeaderBoard()
	{
		PlaySoundClick();
		// Returns while the result popup is still animating; the click sound above plays either
		// way.
		if (isLoadingResultPopup)
			return;
		Util.LogClickBtn(Const.INDEX_BTN_LEADERBOARD);
		Util.showLeaderBoard();
	}

	public void PlaySoundClick()
	{
		audioSource.PlayOneShot(clickSound);
	}

	public void PlayWinSound()
	{
		audioSource.PlayOneShot(winSound);
	}

	public void OnClickBoardSelection3()
	{
		PlaySoundClick();
		// Picking the current size only closes the popup. Any other size is stored in
		// DataController, and LoadingScene is loaded additively, so this scene's board and
		// canvases are hidden first.
		if (boardSize == 3)
		{
			hideBoardSelectPopup();
			return;
		}
		dataController.SetPlayingBoard(3);
		HideGameSceneComponent();
		SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
	}

	public void OnClickBoardSelection4()
	{
		PlaySoundClick();
		if (boardSize == 4)
		{
			hideBoardSelectPopup();
			return;
		}
		dataController.SetPlayingBoard(4);
		HideGameSceneComponent();
		SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
	}

	public void OnClickBoardSelection5()
	{
		PlaySoundClick();
		if (boardSize == 5)
		{
			hideBoardSelectPopup();
			return;
		}
		dataController.SetPlayingBoard(5);
		HideGameSceneComponent();
		SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
	}

	public void OnClickBoardSelection6()
	{
		PlaySoundClick();
		if (boardSize == 6)
		{
			hideBoardSelectPopup();
			return;
		}
		dataController.SetPlayingBoard(6);
		HideGameSceneComponent();
		SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
	}

	public void OnClickBoardSelection7()
	{
		PlaySoundClick();
		if (boardSize == 7)
		{
			hideBoardSelectPopup();
			return;
		}
		dataController.SetPlayingBoard(7);
		HideGameSceneComponent();
		SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
	}

	public void OnClickBtnShare()
	{
		PlaySoundClick();

		// Returns while the result popup is still animating.
		if (isLoadingResultPopup)
			return;

		dataController.StartFbShare();
	}

	public int getMatrixValueAt(int x, int y)
	{
		// x is the row and y the column, matching matrix[row, col].
		return matrix[x, y];
	}

	public Sprite getSpriteByNum(int num)
	{
		if (num == 0)
		{
			return sprite_num0;
		}
		else if (num == 1)
		{
			return sprite_num1;
		}
		else if (num == 2)
		{
			return sprite_num2;
		}
		else if (num == 3)
		{
			return sprite_num3;
		}
		else if (num == 4)
		{
			return sprite_num4;
		}
		else if (num == 5)
		{
			return sprite_num5;
		}
		else if (num == 6)
		{
			return sprite_num6;
		}
		else if (num == 7)
		{
			return sprite_num7;
		}
		// Any value outside 0 to 7 falls back to the zero sprite.
		return sprite_num0;
	}

	public Sprite getSpriteCorrectByNum(int num)
	{
		if (num == 0)
		{
			return sprite_num0_correct;
		}
		else if (num == 1)
		{
			return sprite_num1_correct;
		}
		else if (num == 2)
		{
			return sprite_num2_correct;
		}
		else if (num == 3)
		{
			return sprite_num3_correct;
		}
		else if (num == 4)
		{
			return sprite_num4_correct;
		}
		else if (num == 5)
		{
			return sprite_num5_correct;
		}
		else if (num == 6)
		{
			return sprite_num6_correct;
		}
		else if (num == 7)
		{
			return sprite_num7_correct;
		}
		return sprite_num0_correct;
	}

	/// <summary>
	/// Links two dots when both are free, giving both a new id, or unlinks them when both hold the
	/// same id. Any other state, such as one dot already linked elsewhere, logs a message and
	/// returns false with nothing changed. Only the dot sprites change here, not the line between
	/// the dots.
	/// </summary>
	public bool toggleMatrixValueAt(int x1, int y1, int x2, int y2)
	{
		if (matrix[x1, y1] == 0 && matrix[x2, y2] == 0)
		{
			matrix[x1, y1] = ++matrixCount;
			matrix[x2, y2] = matrixCount;

			GameObject o1 = GameObject.Find(getDotPrefix() + x1 + y1);
			o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked; // dot_clicked

			GameObject o2 = GameObject.Find(getDotPrefix() + x2 + y2);
			o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked; // dot_clicked
			return true;
		}
		else if (matrix[x1, y1] != 0 && matrix[x2, y2] != 0 && (matrix[x1, y1] == matrix[x2, y2]))
		{
			matrix[x1, y1] = 0;
			matrix[x2, y2] = 0;

			GameObject o1 = GameObject.Find(getDotPrefix() + x1 + y1);
			o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot;

			GameObject o2 = GameObject.Find(getDotPrefix() + x2 + y2);
			o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot;
			return true;
		}
		else
		{
			Debug.Log("Toggle error");
			// Error Case ex: toggle on then on again
		}
		return false;
	}

	/// <summary>
	/// Sum of all clue totals. Each link between adjacent dots crosses only one gap, so the sum
	/// counts each link of a consistent answer once.
	/// </summary>
	public int getTotalBar()
	{
		int sum = 0;
		for (int i = 0; i < questionArr.Length; i++)
		{
			sum += questionArr[i];
		}
		return sum;
	}

	/// <summary>
	/// Clears every link and id, paints all dots and both line directions in their plain sprites,
	/// and resets the clue fonts. The hint and reload paths call this first, so any links the
	/// player made are dropped.
	/// </summary>
	public void resetMatrixAndDisplay()
	{
		matrixCount = 0;
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				matrix[i, j] = 0;

				// Update Dot
				GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
				o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot;

				// Update Line
				if (i < (boardSize - 1))
				{
					// Vertical line from [i,j] down to [i+1,j], named "9" + i + j + (i+1) + j, so
					// [1,0]-[2,0] is "91020"; the last row has no line below it.
					GameObject o2 = GameObject.Find("9" + i + j + (i + 1) + j);
					o2.gameObject.GetComponent<SpriteRenderer>().sprite = line2;
				}
				if (j < (boardSize - 1))
				{
					// Horizontal line from [i,j] to [i,j+1], named "8" + i + j + i + (j+1); the
					// last column has no line to its right.
					GameObject o2 = GameObject.Find("8" + i + j + i + (j + 1));
					o2.gameObject.GetComponent<SpriteRenderer>().sprite = line;
				}
			}
		}

		resetTextNum();
	}

	/// <summary>
	/// The first pass paints everything plain like resetMatrixAndDisplay but keeps matrix and
	/// matrixCount. The second pass draws each link it finds as two equal non-zero neighbours and
	/// rechecks the clue that link crosses.
	/// </summary>
	public void RestoreBoardDisplay()
	{
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				// Update Dot
				GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
				o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot;

				// Update Line
				if (i < (boardSize - 1))
				{
					GameObject o2 = GameObject.Find("9" + i + j + (i + 1) + j);
					o2.gameObject.GetComponent<SpriteRenderer>().sprite = line2;
				}
				if (j < (boardSize - 1))
				{
					GameObject o2 = GameObject.Find("8" + i + j + i + (j + 1));
					o2.gameObject.GetComponent<SpriteRenderer>().sprite = line;
				}
			}
		}

		resetTextNum();

		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				Debug.Log("NDL: matrix [" + i + "," + j + "]=" + matrix[i, j]);
				if (i + 1 < boardSize)
					Debug.Log("++++matrix [" + (i + 1) + "," + j + "]=" + matrix[i + 1, j]);
				if (j + 1 < boardSize)
					Debug.Log("++++matrix [" + i + "," + (j + 1) + "]=" + matrix[i, j + 1]);
				// The cell below holds the same id, so this is a vertical link and it affects row
				// clue Length/2 + i.
				if (matrix[i, j] != 0 && i + 1 < boardSize && matrix[i, j] == matrix[i + 1, j])
				{
					GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
					o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

					GameObject o2 = GameObject.Find(getDotPrefix() + (i + 1) + j);
					o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

					Debug.Log("9" + i + j + (i + 1) + j);
					GameObject o3 = GameObject.Find("9" + i + j + (i + 1) + j);
					o3.gameObject.GetComponent<SpriteRenderer>().sprite = line2_clicked;
					checkCorrectNum(9, i, j, (i + 1), j);
				}
				// The cell to the right holds the same id, so this is a horizontal link and it
				// affects column clue j.
				if (matrix[i, j] != 0 && j + 1 < boardSize && matrix[i, j] == matrix[i, j + 1])
				{
					GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
					o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

					GameObject o2 = GameObject.Find(getDotPrefix() + i + (j + 1));
					o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
					Debug.Log("8" + i + j + i + (j + 1));
					GameObject o3 = GameObject.Find("8" + i + j + i + (j + 1));
					o3.gameObject.GetComponent<SpriteRenderer>().sprite = line_clicked;
					checkCorrectNum(8, i, j, i, (j + 1));
				}
			}
		}
	}

	/// <summary>
	/// Clears the board and draws every second answer link. Links are found in scan order, with
	/// each cell checked downward and then rightward, and the counter advances on every answer
	/// link. A link is placed when the counter before the increment is divisible by 2, so the 1st,
	/// 3rd, 5th and so on are shown, each with a fresh id.
	/// </summary>
	public void showAnswer1per2()
	{
		resetMatrixAndDisplay();
		int total = 0;
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (answerArr[i, j] != 0 && i + 1 < boardSize && answerArr[i, j] == answerArr[i + 1, j])
				{
					if ((total++ % 2) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i + 1, j] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + (i + 1) + j);
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("9" + i + j + (i + 1) + j);
						GameObject o3 = GameObject.Find("9" + i + j + (i + 1) + j);
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line2_clicked;
						checkCorrectNum(9, i, j, (i + 1), j);
					}
				}
				if (answerArr[i, j] != 0 && j + 1 < boardSize && answerArr[i, j] == answerArr[i, j + 1])
				{
					if ((total++ % 2) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i, j + 1] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + i + (j + 1));
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("8" + i + j + i + (j + 1));
						GameObject o3 = GameObject.Find("8" + i + j + i + (j + 1));
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line_clicked;
						checkCorrectNum(8, i, j, i, (j + 1));
					}
				}

			}

		}
	}

	/// <summary>
	/// Same scan, but it places one link in three: with 10 answer links, counter values 0, 3, 6 and
	/// 9 are drawn, which makes four links.
	/// </summary>
	public void showAnswer1per3()
	{
		resetMatrixAndDisplay();
		int total = 0;
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (answerArr[i, j] != 0 && i + 1 < boardSize && answerArr[i, j] == answerArr[i + 1, j])
				{
					if ((total++ % 3) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i + 1, j] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + (i + 1) + j);
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("9" + i + j + (i + 1) + j);
						GameObject o3 = GameObject.Find("9" + i + j + (i + 1) + j);
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line2_clicked;
						checkCorrectNum(9, i, j, (i + 1), j);
					}
				}
				if (answerArr[i, j] != 0 && j + 1 < boardSize && answerArr[i, j] == answerArr[i, j + 1])
				{
					if ((total++ % 3) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i, j + 1] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + i + (j + 1));
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("8" + i + j + i + (j + 1));
						GameObject o3 = GameObject.Find("8" + i + j + i + (j + 1));
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line_clicked;
						checkCorrectNum(8, i, j, i, (j + 1));
					}
				}

			}

		}
	}

	/// <summary>
	/// One answer link in six, starting with the first; with 7 links, counter values 0 and 6 are
	/// drawn.
	/// </summary>
	public void showAnswer1per6()
	{
		resetMatrixAndDisplay();
		int total = 0;
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (answerArr[i, j] != 0 && i + 1 < boardSize && answerArr[i, j] == answerArr[i + 1, j])
				{
					if ((total++ % 6) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i + 1, j] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + (i + 1) + j);
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("9" + i + j + (i + 1) + j);
						GameObject o3 = GameObject.Find("9" + i + j + (i + 1) + j);
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line2_clicked;
						checkCorrectNum(9, i, j, (i + 1), j);
					}
				}
				if (answerArr[i, j] != 0 && j + 1 < boardSize && answerArr[i, j] == answerArr[i, j + 1])
				{
					if ((total++ % 6) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i, j + 1] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + i + (j + 1));
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("8" + i + j + i + (j + 1));
						GameObject o3 = GameObject.Find("8" + i + j + i + (j + 1));
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line_clicked;
						checkCorrectNum(8, i, j, i, (j + 1));
					}
				}

			}

		}
	}

	/// <summary>
	/// One answer link in four; with 6 links, counter values 0 and 4 are drawn, which makes two
	/// links.
	/// </summary>
	public void showAnswer1per4()
	{
		resetMatrixAndDisplay();
		int total = 0;
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (answerArr[i, j] != 0 && i + 1 < boardSize && answerArr[i, j] == answerArr[i + 1, j])
				{
					if ((total++ % 4) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i + 1, j] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + (i + 1) + j);
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("9" + i + j + (i + 1) + j);
						GameObject o3 = GameObject.Find("9" + i + j + (i + 1) + j);
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line2_clicked;
						checkCorrectNum(9, i, j, (i + 1), j);
					}
				}
				if (answerArr[i, j] != 0 && j + 1 < boardSize && answerArr[i, j] == answerArr[i, j + 1])
				{
					if ((total++ % 4) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i, j + 1] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + i + (j + 1));
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("8" + i + j + i + (j + 1));
						GameObject o3 = GameObject.Find("8" + i + j + i + (j + 1));
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line_clicked;
						checkCorrectNum(8, i, j, i, (j + 1));
					}
				}

			}

		}
	}

	/// <summary>
	/// One answer link in five, starting with the first.
	/// </summary>
	public void showAnswer1per5()
	{
		resetMatrixAndDisplay();
		int total = 0;
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (answerArr[i, j] != 0 && i + 1 < boardSize && answerArr[i, j] == answerArr[i + 1, j])
				{
					if ((total++ % 5) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i + 1, j] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + (i + 1) + j);
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("9" + i + j + (i + 1) + j);
						GameObject o3 = GameObject.Find("9" + i + j + (i + 1) + j);
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line2_clicked;
						checkCorrectNum(9, i, j, (i + 1), j);
					}
				}
				if (answerArr[i, j] != 0 && j + 1 < boardSize && answerArr[i, j] == answerArr[i, j + 1])
				{
					if ((total++ % 5) == 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i, j + 1] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + i + (j + 1));
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("8" + i + j + i + (j + 1));
						GameObject o3 = GameObject.Find("8" + i + j + i + (j + 1));
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line_clicked;
						checkCorrectNum(8, i, j, i, (j + 1));
					}
				}

			}

		}
	}

	/// <summary>
	/// The inverse selection of showAnswer1per4: it skips counter values 0, 4, 8 and so on and
	/// draws the rest, three links in four.
	/// </summary>
	public void showAnswer3per4()
	{
		resetMatrixAndDisplay();
		int total = 0;
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (answerArr[i, j] != 0 && i + 1 < boardSize && answerArr[i, j] == answerArr[i + 1, j])
				{
					if ((total++ % 4) != 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i + 1, j] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + (i + 1) + j);
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("9" + i + j + (i + 1) + j);
						GameObject o3 = GameObject.Find("9" + i + j + (i + 1) + j);
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line2_clicked;
						checkCorrectNum(9, i, j, (i + 1), j);
					}
				}
				if (answerArr[i, j] != 0 && j + 1 < boardSize && answerArr[i, j] == answerArr[i, j + 1])
				{
					if ((total++ % 4) != 0)
					{
						matrix[i, j] = ++matrixCount;
						matrix[i, j + 1] = matrixCount;

						GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
						o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

						GameObject o2 = GameObject.Find(getDotPrefix() + i + (j + 1));
						o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
						Debug.Log("8" + i + j + i + (j + 1));
						GameObject o3 = GameObject.Find("8" + i + j + i + (j + 1));
						o3.gameObject.GetComponent<SpriteRenderer>().sprite = line_clicked;
						checkCorrectNum(8, i, j, i, (j + 1));
					}
				}

			}

		}
	}

	/// <summary>
	/// Draws the whole answer using answerArr's own ids rather than fresh ones from matrixCount.
	/// </summary>
	public void showAnswerFull()
	{
		resetMatrixAndDisplay();
		for (int i = 0; i < boardSize; i++)
		{
			for (int j = 0; j < boardSize; j++)
			{
				if (answerArr[i, j] != 0 && i + 1 < boardSize && answerArr[i, j] == answerArr[i + 1, j])
				{
					matrix[i, j] = answerArr[i, j];
					matrix[i + 1, j] = answerArr[i + 1, j];

					GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
					o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

					GameObject o2 = GameObject.Find(getDotPrefix() + (i + 1) + j);
					o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
					Debug.Log("9" + i + j + (i + 1) + j);
					GameObject o3 = GameObject.Find("9" + i + j + (i + 1) + j);
					o3.gameObject.GetComponent<SpriteRenderer>().sprite = line2_clicked;
					checkCorrectNum(9, i, j, (i + 1), j);
				}
				if (answerArr[i, j] != 0 && j + 1 < boardSize && answerArr[i, j] == answerArr[i, j + 1])
				{
					matrix[i, j] = answerArr[i, j];
					matrix[i, j + 1] = answerArr[i, j + 1];

					GameObject o1 = GameObject.Find(getDotPrefix() + i + j);
					o1.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;

					GameObject o2 = GameObject.Find(getDotPrefix() + i + (j + 1));
					o2.gameObject.GetComponent<SpriteRenderer>().sprite = dot_clicked;
					Debug.Log("8" + i + j + i + (j + 1));
					GameObject o3 = GameObject.Find("8" + i + j + i + (j + 1));
					o3.gameObject.GetComponent<SpriteRenderer>().sprite = line_clicked;
					checkCorrectNum(8, i, j, i, (j + 1));
				}

			}

		}
	}

	void Update()
	{
	}

	/// <summary>
	/// Scans the gap for one clue in matrix the same way initQuestionHint scans answerArr. Each run
	/// found is compared, in order, with the stored run in the same slot, and the first mismatch
	/// returns false.
	/// </summary>
	private bool checkSameHint(int questionIndex)
	{
		int totalQuestion = questionArr.Length;
		if (questionIndex < (totalQuestion / 2))
		{
			int col = questionIndex;

			int count = 0;
			int indexHint = 0;
			for (int row = 0; row < boardSize; row++)
			{
				if (matrix[row, col] != 0 && matrix[row, col] == matrix[row, col + 1])
				{
					count++;
				}
				if (matrix[row, col] == 0 || matrix[row, col] != matrix[row, col + 1] || row == (boardSize - 1))
				{
					if (count > 0)
					{
						Debug.Log("question " + questionIndex + ":" + count);
						if (questionHint[questionIndex, indexHint] != count)
						{
							return false;
						}
						indexHint++;
						count = 0;
					}
				}
			}
		}
		else
		{
			int row = questionIndex - (totalQuestion / 2);

			int count = 0;
			int indexHint = 0;
			for (int col = 0; col < boardSize; col++)
			{
				if (matrix[row, col] != 0 && matrix[row, col] == matrix[row + 1, col])
				{
					count++;
				}

				if (matrix[row, col] == 0 || matrix[row, col] != matrix[row + 1, col] || col == (boardSize - 1))
				{
					if (count > 0)
					{
						Debug.Log("question " + questionIndex + ":" + count + ":" + questionHint[questionIndex, indexHint]);
						if (questionHint[questionIndex, indexHint] != count)
						{
							return false;
						}
						indexHint++;
						count = 0;
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Recolours the one clue that a link crosses. Type 8 uses clue min(y1,y2) and counts rows
	/// where the two columns share a non-zero id. Type 9 uses clue Length/2 + min(x1,x2) and counts
	/// columns where the two rows share one; on 5 dots a link between rows 2 and 3 maps to clue 4 +
	/// 2 = 6. The clue gets myFont2 only when both the count and the runs match, and any other line
	/// type does nothing.
	/// </summary>
	public void checkCorrectNum(int lineType, int x1, int y1, int x2, int y2)
	{

		int correctAnswer = 0;
		if (lineType == 8)
		{
			correctAnswer = questionArr[Mathf.Min(y1, y2)];

			int gotAnswer = 0;
			for (int i = 0; i < boardSize; i++)
			{
				if (matrix[i, y1] != 0 && matrix[i, y1] == matrix[i, y2])
				{
					gotAnswer++;
				}
			}
			int index = Mathf.Min(y1, y2);
			bool isSameHint = checkSameHint(index);
			if (correctAnswer == gotAnswer && isSameHint)
			{
				Text text = GameObject.Find("QHint_" + (index)).gameObject.GetComponent<Text>();
				text.font = myFont2;
			}
			else
			{
				Text text = GameObject.Find("QHint_" + (index)).gameObject.GetComponent<Text>();
				text.font = myFont1;
			}
		}
		else if (lineType == 9)
		{
			int totalQuestion = questionArr.Length;
			correctAnswer = questionArr[((totalQuestion / 2) + Mathf.Min(x1, x2))];

			int gotAnswer = 0;
			for (int i = 0; i < boardSize; i++)
			{
				if (matrix[x1, i] != 0 && matrix[x1, i] == matrix[x2, i])
				{
					gotAnswer++;
				}
			}
			int index = ((totalQuestion / 2) + Mathf.Min(x1, x2));
			bool isSameHint = checkSameHint(index);
			if (correctAnswer == gotAnswer && isSameHint)
			{
				Text text = GameObject.Find("QHint_" + (index)).gameObject.GetComponent<Text>();
				text.font = myFont2;
			}
			else
			{
				Text text = GameObject.Find("QHint_" + (index)).gameObject.GetComponent<Text>();
				text.font = myFont1;
			}
		}
		else
		{
			return;
		}

	}

	public int getBoardSize()
	{
		return boardSize;
	}

	public int getCurrentLv()
	{
		return currentLv;
	}

	public void updateNextTutorialStep()
	{
	}

	/// <summary>
	/// Checks the whole board: the size's checkOk compares each gap's link count, then
	/// checkSameHint compares each gap's runs. A mismatch saves the matrix, and a full match
	/// records the win.
	/// </summary>
	public void processLineClick()
	{
		updateNextTutorialStep();
		bool checkOk = false;
		if (boardSize == 3)
		{
			checkOk = checkOk3();
		}
		else if (boardSize == 4)
		{
			checkOk = checkOk4();
		}
		else if (boardSize == 5)
		{
			checkOk = checkOk5();
		}
		else if (boardSize == 6)
		{
			checkOk = checkOk6();
		}
		else if (boardSize == 7)
		{
			checkOk = checkOk7();
		}

		bool isSameHint = true;
		for (int i = 0; i < questionArr.Length; i++)
		{
			if (!checkSameHint(i))
			{
				isSameHint = false;
				break;
			}
		}

		if (checkOk && isSameHint)
		{
			isFinish = true;
			// Level 0 of the 3-dot board is the first tutorial, so its pointing hand is hidden
			// once the level is solved.
			if (boardSize == 3 && currentLv == 0)
			{
				tutorHand1.SetActive(false);
			}
			Util.LogBasicInfo(Const.AEVENT_FINISH_BOARD);
			dataController.IncreaseClearLevelNum(boardSize);
			// The save is cleared and the hint count copied before ResetUsingHint below; reading
			// the count after that reset would score the level as if no hints were used.
			ResetMatrixString();
			dataController.UnLoadCurrentLevelData();
			hintCountForResult = dataController.GetUsingHintCount(boardSize);
			// Same scoring as showResultPopup; a change to one needs the same change in the other.
			int starNum = 3 - hintCountForResult;
			int pointNum = ((boardSize - 1) * starNum);
			if (boardSize == 7)
			{
				if (starNum == 3)
				{
					pointNum = pointNum * 10;
				}
				else if (starNum == 2)
				{
					pointNum *= 2;
				}
			}
			else if (boardSize == 6)
			{
				if (starNum == 3)
				{
					pointNum = pointNum * 4;
				}
			}
			else
			{
				if (starNum == 3)
				{
					pointNum *= 2;
				}
			}
			dataController.AddPlayerPoint(pointNum);
			Util.postScoreToLeaderBoard(dataController.GetPlayerTotalPoint());
			//Update Hint;
			dataController.ResetUsingHint(boardSize);

			//Update HUD
			dataController.SetPassedLevel(boardSize, currentLv);
			dataController.PrepareLevelToPlay();
			// showWinAnimation waits 0.7 s after the win sound before it starts the result popup.
			StartCoroutine(showWinAnimation());
		}
		else
		{
			SaveMatrixString();
		}
	}

	public IEnumerator showWinAnimation()
	{
		PlayWinSound();
		yield return new WaitForSeconds(0.7f);
		//Show Result
		StartCoroutine(showResultPopup());
	}

	/// <summary>
	/// On the 3-dot board, counts links across the two column gaps and the two row gaps and
	/// compares the totals with the four clues; the first mismatch returns false.
	/// </summary>
	public bool checkOk3()
	{
		int a11 = questionArr[0];
		int a12 = questionArr[1];
		int a21 = questionArr[2];
		int a22 = questionArr[3];

		int[] sum1hint = new int[2];
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				// matrix[j, i] and matrix[j, i + 1] are row j's cells on either side of column gap
				// i.
				if (matrix[j, i] != 0 && matrix[j, i] == matrix[j, i + 1])
				{
					sum1hint[i] += 1;
				}
			}
		}
		if (sum1hint[0] != a11 || sum1hint[1] != a12)
		{
			return false;
		}

		int[] sum2hint = new int[2];
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (matrix[i, j] != 0 && matrix[i, j] == matrix[i + 1, j])
				{
					sum2hint[i] += 1;
				}
			}
		}
		if (sum2hint[0] != a21 || sum2hint[1] != a22)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 4-dot version: column clues 0 to 2, then row clues 3 to 5.
	/// </summary>
	public bool checkOk4()
	{
		int a11 = questionArr[0];
		int a12 = questionArr[1];
		int a13 = questionArr[2];

		int a21 = questionArr[3];
		int a22 = questionArr[4];
		int a23 = questionArr[5];

		int[] sum1hint = new int[(boardSize - 1)];
		for (int onecol = 0; onecol < (boardSize - 1); onecol++)
		{
			for (int onerow = 0; onerow < boardSize; onerow++)
			{
				if (matrix[onerow, onecol] != 0 && matrix[onerow, onecol] == matrix[onerow, onecol + 1])
				{
					sum1hint[onecol] += 1;
				}
			}
		}
		if (sum1hint[0] != a11 || sum1hint[1] != a12 || sum1hint[2] != a13)
		{
			return false;
		}

		int[] sum2hint = new int[(boardSize - 1)];
		for (int onerow = 0; onerow < (boardSize - 1); onerow++)
		{
			for (int onecol = 0; onecol < boardSize; onecol++)
			{
				if (matrix[onerow, onecol] != 0 && matrix[onerow, onecol] == matrix[onerow + 1, onecol])
				{
					sum2hint[onerow] += 1;
				}
			}
		}
		if (sum2hint[0] != a21 || sum2hint[1] != a22 || sum2hint[2] != a23)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 5-dot version: column clues 0 to 3, then row clues 4 to 7.
	/// </summary>
	public bool checkOk5()
	{
		int a11 = questionArr[0];
		int a12 = questionArr[1];
		int a13 = questionArr[2];
		int a14 = questionArr[3];

		int a21 = questionArr[4];
		int a22 = questionArr[5];
		int a23 = questionArr[6];
		int a24 = questionArr[7];

		int[] sum1hint = new int[(boardSize - 1)];
		for (int onecol = 0; onecol < (boardSize - 1); onecol++)
		{
			for (int onerow = 0; onerow < boardSize; onerow++)
			{
				if ((matrix[onerow, onecol] != 0) && (matrix[onerow, onecol] == matrix[onerow, onecol + 1]))
				{
					sum1hint[onecol] += 1;
				}
			}
		}
		if (sum1hint[0] != a11 || sum1hint[1] != a12 || sum1hint[2] != a13 || sum1hint[3] != a14)
		{
			return false;
		}

		int[] sum2hint = new int[(boardSize - 1)];
		for (int onerow = 0; onerow < (boardSize - 1); onerow++)
		{
			for (int onecol = 0; onecol < boardSize; onecol++)
			{
				if (matrix[onerow, onecol] != 0 && matrix[onerow, onecol] == matrix[onerow + 1, onecol])
				{
					sum2hint[onerow] += 1;
				}
			}
		}
		if (sum2hint[0] != a21 || sum2hint[1] != a22 || sum2hint[2] != a23 || sum2hint[3] != a24)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 6-dot version: column clues 0 to 4, then row clues 5 to 9.
	/// </summary>
	public bool checkOk6()
	{
		int a11 = questionArr[0];
		int a12 = questionArr[1];
		int a13 = questionArr[2];
		int a14 = questionArr[3];
		int a15 = questionArr[4];

		int a21 = questionArr[5];
		int a22 = questionArr[6];
		int a23 = questionArr[7];
		int a24 = questionArr[8];
		int a25 = questionArr[9];

		int[] sum1hint = new int[(boardSize - 1)];
		for (int onecol = 0; onecol < (boardSize - 1); onecol++)
		{
			for (int onerow = 0; onerow < boardSize; onerow++)
			{
				if ((matrix[onerow, onecol] != 0) && (matrix[onerow, onecol] == matrix[onerow, onecol + 1]))
				{
					sum1hint[onecol] += 1;
				}
			}
		}
		if (sum1hint[0] != a11 || sum1hint[1] != a12 || sum1hint[2] != a13 || sum1hint[3] != a14 || sum1hint[4] != a15)
		{
			return false;
		}

		int[] sum2hint = new int[(boardSize - 1)];
		for (int onerow = 0; onerow < (boardSize - 1); onerow++)
		{
			for (int onecol = 0; onecol < boardSize; onecol++)
			{
				if (matrix[onerow, onecol] != 0 && matrix[onerow, onecol] == matrix[onerow + 1, onecol])
				{
					sum2hint[onerow] += 1;
				}
			}
		}
		if (sum2hint[0] != a21 || sum2hint[1] != a22 || sum2hint[2] != a23 || sum2hint[3] != a24 || sum2hint[4] != a25)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 7-dot version: column clues 0 to 5, then row clues 6 to 11.
	/// </summary>
	public bool checkOk7()
	{
		int a11 = questionArr[0];
		int a12 = questionArr[1];
		int a13 = questionArr[2];
		int a14 = questionArr[3];
		int a15 = questionArr[4];
		int a16 = questionArr[5];

		int a21 = questionArr[6];
		int a22 = questionArr[7];
		int a23 = questionArr[8];
		int a24 = questionArr[9];
		int a25 = questionArr[10];
		int a26 = questionArr[11];

		int[] sum1hint = new int[(boardSize - 1)];
		for (int onecol = 0; onecol < (boardSize - 1); onecol++)
		{
			for (int onerow = 0; onerow < boardSize; onerow++)
			{
				if ((matrix[onerow, onecol] != 0) && (matrix[onerow, onecol] == matrix[onerow, onecol + 1]))
				{
					sum1hint[onecol] += 1;
				}
			}
		}
		if (sum1hint[0] != a11 || sum1hint[1] != a12 || sum1hint[2] != a13 || sum1hint[3] != a14 || sum1hint[4] != a15 || sum1hint[5] != a16)
		{
			return false;
		}

		int[] sum2hint = new int[(boardSize - 1)];
		for (int onerow = 0; onerow < (boardSize - 1); onerow++)
		{
			for (int onecol = 0; onecol < boardSize; onecol++)
			{
				if (matrix[onerow, onecol] != 0 && matrix[onerow, onecol] == matrix[onerow + 1, onecol])
				{
					sum2hint[onerow] += 1;
				}
			}
		}
		if (sum2hint[0] != a21 || sum2hint[1] != a22 || sum2hint[2] != a23 || sum2hint[3] != a24 || sum2hint[4] != a25 || sum2hint[5] != a26)
		{
			return false;
		}

		return true;
	}
	#region Update HUD
	private void updateHUDBoard()
	{
		// Guards a board size that was never set; with no size there is no board to label.
		if (boardSize == 0)
		{
			return;
		}

		//Update Select Board Btn
		Image image = GameObject.Find("BoardSelectBtn").GetComponent<Image>();
		if (boardSize == 3)
		{
			image.sprite = boardBtnSize2;
		}
		else if (boardSize == 4)
		{
			image.sprite = boardBtnSize3;
		}
		else if (boardSize == 5)
		{
			image.sprite = boardBtnSize4;
		}
		else if (boardSize == 6)
		{
			image.sprite = boardBtnSize5;
		}
		else if (boardSize == 7)
		{
			image.sprite = boardBtnSize6;
		}

		//Update Board Stage Dot
		int clearLevelNum = dataController.GetClearLevelNum(boardSize);
		// Levels are grouped by five. With clearLevelNum 7, currLevel is 8, the group is 1 and the
		// dot index is 3, so dots 1 and 2 show 6 and 7 as done, dot 3 shows "stage\n8" at a larger
		// scale, and dots 4 and 5 show 9 and 10 as disabled. A currLevel of 10 lands on dot 5 of
		// the same group.
		int currLevel = clearLevelNum + 1;

		int level5Size = ((currLevel - 1) / 5);
		int levelDotIndex = currLevel - (level5Size * 5);

		for (int i = 1; i <= 5; i++)
		{
			if (i < levelDotIndex)
			{
				GameObject.Find("level_dot" + i).gameObject.GetComponent<SpriteRenderer>().sprite = level_dot_enable;
				GameObject.Find("level_dot" + i).gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
				GameObject.Find("lv_index" + i).gameObject.transform.GetComponent<Text>().text = ((level5Size * 5) + i) + "";
			}
			else if (i == levelDotIndex)
			{
				GameObject.Find("level_dot" + i).gameObject.GetComponent<SpriteRenderer>().sprite = level_dot_current;
				GameObject.Find("level_dot" + i).gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				GameObject.Find("lv_index" + i).gameObject.transform.GetComponent<Text>().text = "stage\n" + ((level5Size * 5) + i);
			}
			else
			{
				GameObject.Find("level_dot" + i).gameObject.GetComponent<SpriteRenderer>().sprite = level_dot_disable;
				GameObject.Find("level_dot" + i).gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
				GameObject.Find("lv_index" + i).gameObject.transform.GetComponent<Text>().text = ((level5Size * 5) + i) + "";
			}
		}

		// Tutorial for the first three levels of the 3-dot board: level 0 shows tutorialLv1 with
		// the blinking line and bobbing hand 1, level 1 swaps to hand 2, and level 2 shows
		// tutorialLv2 with hand 2.
		if (boardSize == 3)
		{
			if (currentLv == 0)
			{
				tutorialLv1.SetActive(true);
				StartCoroutine(BlinkingOneBarForTutorial1());
				tutorHand1.SetActive(true);
				iTween.MoveBy(tutorHand1, iTween.Hash("x", 0f, "y", (0.5f), "delay", 0.01f, "easetype", iTween.EaseType.easeOutSine, "loopType", "pingPong"));
			}
			else if (currentLv == 1)
			{
				tutorialLv1.SetActive(true);
				tutorHand1.SetActive(false);
				tutorHand2.SetActive(true);
				iTween.MoveBy(tutorHand2, iTween.Hash("x", 0f, "y", (0.5f), "delay", 0.01f, "easetype", iTween.EaseType.easeOutSine, "loopType", "pingPong"));
			}
			else if (currentLv == 2)
			{
				tutorialLv2.SetActive(true);
				tutorHand1.SetActive(false);
				tutorHand2.SetActive(true);
				iTween.MoveBy(tutorHand2, iTween.Hash("x", 0f, "y", (0.5f), "delay", 0.01f, "easetype", iTween.EaseType.easeOutSine, "loopType", "pingPong"));
				tutorHand3.SetActive(false);
			}
		}
	}

	/// <summary>
	/// After 2 s, it switches the line named "80102" 100 times between plain for 0.3 s and linked
	/// for 0.1 s, about 42 s in all. By the horizontal naming pattern this is the line from [0,1]
	/// to [0,2]. Once isFinish is set the sprite is left alone, but the loop keeps running.
	/// </summary>
	public IEnumerator BlinkingOneBarForTutorial1()
	{
		yield return new WaitForSeconds(2f);
		for (int i = 0; i < 100; i++)
		{
			yield return new WaitForSeconds(0.3f);
			if (!isFinish)
				GameObject.Find("80102").GetComponent<SpriteRenderer>().sprite = line_clicked;
			yield return new WaitForSeconds(0.1f);
			if (!isFinish)
				GameObject.Find("80102").GetComponent<SpriteRenderer>().sprite = line;
		}
	}

	#endregion
	#region Button Action

	public void HomeBtnClick()
	{
		PlaySoundClick();
		Debug.Log("HomeBtn Clicked!");
		// A single-mode load replaces this scene. Nothing is saved here, so the board keeps
		// whatever processLineClick or a hint last stored.
		SceneManager.LoadScene("HomeScene", LoadSceneMode.Single);
	}

	public void ChangeBoardBtnClick()
	{
		PlaySoundClick();
		Debug.Log("Change Board Btn Click");
		showBoardSelectPopup();
	}

	public void NextLevelBtnClick()
	{
		PlaySoundClick();

		// Returns while the result popup is still animating.
		if (isLoadingResultPopup)
			return;

		// LoadingScene is added on top of this scene, so the board and canvases are hidden first.
		HideGameSceneComponent();
		SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
	}

	private void HideGameSceneComponent()
	{
		// These lookups must run while the objects are still active, because GameObject.Find skips
		// inactive ones.
		getActiveGameBoard(boardSize).SetActive(false);
		GameObject.Find("CanvasUI").SetActive(false);
		GameObject.Find("CanvasPopup").SetActive(false);
	}

	/// <summary>
	/// Clears the player's links but keeps the hints already used: the hint links for the current
	/// count are redrawn, and then the board is saved.
	/// </summary>
	public void ReloadBtnClick()
	{
		PlaySoundClick();
		resetMatrixAndDisplay();
		//Update Lampu
		int hintCount = dataController.GetUsingHintCount(boardSize);
		if (hintCount > 0)
		{
			showHint(hintCount);
		}
		SaveMatrixString();
	}

	/// <summary>
	/// Allows at most two hints per level. The PlayerPrefs flag stays 0 until the first hint ever
	/// taken, so that hint shows no ad; later hints show a rewarded video or an interstitial with
	/// equal odds.
	/// </summary>
	public void HintBtnClick()
	{
		PlaySoundClick();
		int hintCount = dataController.GetUsingHintCount(boardSize);
		if (hintCount < 2)
		{
			// Show ADS When Not First Time Use Hint;
			int isNotFirstTimeShowHint = PlayerPrefs.GetInt("is_first_time_show_hint");
			if (isNotFirstTimeShowHint != 0)
			{
				int prob = UnityEngine.Random.Range(0, 100);
				if (prob < 50) // Show Video
				{
					dataController.ShowRewardedVideo();
				}
				else // Show Interstitial
				{
					dataController.showInterstitialPopup();
				}
			}
			PlayerPrefs.SetInt("is_first_time_show_hint", 1);
			hintCount += 1;
			dataController.SetUsingHintCount(boardSize, hintCount);
			showHint(hintCount);
			Util.LogClickBtn(Const.INDEX_BTN_HINT);
		}
	}

	/// <summary>
	/// With one hint it draws one link in four on 3- and 4-dot boards and one in six on larger
	/// boards. With two hints it draws one in two or one in three. Each draw starts from a cleared
	/// board, so the second hint replaces the first hint and the player's own links.
	/// </summary>
	private void showHint(int hintCount)
	{
		if (hintCount == 1)
		{
			if ((boardSize == 3) || (boardSize == 4))
			{
				showAnswer1per4();
			}
			else
			{
				showAnswer1per6();
			}
			Image i = GameObject.Find("HintBtn").GetComponent<Image>();
			i.sprite = hintBtn1Sprite;
		}
		else if (hintCount == 2)
		{
			if ((boardSize == 3) || (boardSize == 4))
			{
				showAnswer1per2();
			}
			else
			{
				showAnswer1per3();
			}
			Image i = GameObject.Find("HintBtn").GetComponent<Image>();
			i.sprite = hintBtn0Sprite;
		}
		SaveMatrixString();
	}


	#endregion
}
