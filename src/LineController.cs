using UnityEngine;

/// <summary>
/// Tap handler on each line object. The object's name gives the line type and its two dots:
/// "8"+r+c+r+(c+1) is a horizontal line and "9"+r+c+(r+1)+c a vertical one. Taps are ignored while
/// the game is paused or finished.
/// </summary>
public class LineController : MonoBehaviour
{
	void OnMouseDown()
	{
		GameController gameController = FindObjectOfType<GameController>();
		if (gameController.isPaused || gameController.isFinish)
		{
			return;
		}
		gameController.PlaySoundClick();

		int lineType = name[0] - '0';
		int x1 = name[1] - '0';
		int y1 = name[2] - '0';
		int x2 = name[3] - '0';
		int y2 = name[4] - '0';
		if (!gameController.toggleMatrixValueAt(x1, y1, x2, y2))
		{
			return;
		}
		bool isLinked = gameController.getMatrixValueAt(x1, y1) != 0;
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		if (lineType == 8)
		{
			spriteRenderer.sprite = isLinked ? gameController.line_clicked : gameController.line;
		}
		else
		{
			spriteRenderer.sprite = isLinked ? gameController.line2_clicked : gameController.line2;
		}
		gameController.checkCorrectNum(lineType, x1, y1, x2, y2);
		gameController.processLineClick();
	}
}
