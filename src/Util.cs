using UnityEngine;

/// <summary>
/// Analytics and leaderboard calls shared by the scenes.
/// </summary>
public static class Util
{
	/// <summary>
	/// Reports the event with the player's basic saved info: the board in play and the total points.
	/// </summary>
	public static void LogBasicInfo(string eventName)
	{
		DataController dataController = Object.FindObjectOfType<DataController>();
		Analytics.LogEvent(eventName, Const.PLAYING_BOARD_SIZE, dataController.GetCurrentBoardSize(), Const.PLAYER_TOTAL_POINT, dataController.GetPlayerTotalPoint());
	}

	public static void LogClickBtn(int index)
	{
		Analytics.LogEvent(Const.AEVENT_CLICK_BUTTON, index);
	}

	public static void showLeaderBoard()
	{
		Leaderboard.Show();
	}

	public static void postScoreToLeaderBoard(int score)
	{
		Leaderboard.ReportScore(score);
	}
}
