// The example host's part of Unity: it holds the start scene's DataController, builds the play
// scene's objects with the names that GameController looks up, assigns GameController's fields (art,
// fonts and sounds are blank placeholders named after their fields), wires the buttons and sends
// Start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Names of every object built by the last Open, compared without case, so the pass near the end
/// can give each GameObject field the object whose name matches the field's name in any case.
/// </summary>
public static class PlayScene
{
	/// <summary>
	/// The GameController method that the scene wires to each button.
	/// </summary>
	private static readonly Dictionary<string, string> BUTTONS = new Dictionary<string, string>
	{
		{ "HintBtn", "HintBtnClick" },
		{ "ReloadBtn", "ReloadBtnClick" },
		{ "HomeBtn", "HomeBtnClick" },
		{ "BoardSelectBtn", "ChangeBoardBtnClick" },
		{ "Board3Btn", "OnClickBoardSelection3" },
		{ "Board4Btn", "OnClickBoardSelection4" },
		{ "Board5Btn", "OnClickBoardSelection5" },
		{ "Board6Btn", "OnClickBoardSelection6" },
		{ "Board7Btn", "OnClickBoardSelection7" },
		{ "BoardCloseBtn", "hideBoardSelectPopup" },
		{ "NextBtn", "NextLevelBtnClick" },
		{ "LeaderBoardBtn", "OnShowLeaderBoard" },
		{ "ShareBtn", "OnClickBtnShare" },
	};

	private static Dictionary<string, GameObject> sceneObjects;

	/// <summary>
	/// The DataController's object, as the start scene holds it.
	/// </summary>
	public static DataController CreateDataController()
	{
		GameObject dataObject = new GameObject("DataController");
		DataController dataController = dataObject.AddComponent<DataController>();
		// Nothing here calls Start by itself, so it is sent by hand. It marks the object as kept
		// and counts a login, and it must run before Open's Single load, which would otherwise
		// destroy the DataController.
		dataObject.SendMessage("Start");
		return dataController;
	}

	public static GameController Open()
	{
		// The Single load drops every object whose root is not kept, so a second Open first clears
		// the previous play scene, its GameController included; the map is made anew for the same
		// reason.
		SceneManager.LoadScene("GameScene", LoadSceneMode.Single);
		sceneObjects = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		GameObject controllerObject = Add("GameController", null);
		controllerObject.AddComponent<AudioSource>();
		GameController gameController = controllerObject.AddComponent<GameController>();
		// GetFields gives only public fields. Each Sprite, Font or AudioClip field gets a new
		// blank object named after it, so a field line_clicked makes sprites that Show and the
		// tests report as line_clicked.
		foreach (FieldInfo field in typeof(GameController).GetFields())
		{
			if (field.FieldType == typeof(Sprite) || field.FieldType == typeof(Font) || field.FieldType == typeof(AudioClip))
			{
				UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				placeholder.name = field.Name;
				field.SetValue(gameController, placeholder);
			}
		}

		for (int n = 3; n <= 7; n++)
		{
			GameObject board = Add("gameBoard" + n, null);
			for (int r = 0; r < n; r++)
			{
				for (int c = 0; c < n; c++)
				{
					AddSprite("dot" + n + "_" + r + c, board, gameController.dot);
					if (c < n - 1)
					{
						AddSprite("8" + r + c + r + (c + 1), board, gameController.line).AddComponent<LineController>();
					}
					if (r < n - 1)
					{
						AddSprite("9" + r + c + (r + 1) + c, board, gameController.line2).AddComponent<LineController>();
					}
				}
			}
			// There are 2 * (n - 1) clue texts, one for each clue that GetQuestion counts on a
			// board of size n.
			for (int i = 0; i < 2 * (n - 1); i++)
			{
				Add("QHint_" + i, board).AddComponent<Text>();
			}
		}

		GameObject canvasUI = Add("CanvasUI", null);
		foreach (string button in new[] { "BoardSelectBtn", "HintBtn", "ReloadBtn", "HomeBtn" })
		{
			Add(button, canvasUI).AddComponent<Image>();
		}
		for (int i = 1; i <= 5; i++)
		{
			AddSprite("level_dot" + i, canvasUI, null);
			Add("lv_index" + i, canvasUI).AddComponent<Text>();
		}
		// GameObject.Find and FindObjectsOfType skip inactive objects, so these and the stars and
		// buttons set inactive below stay out of Tap and Show until they are activated.
		Add("tutorialLv1", canvasUI).SetActive(false);
		Add("tutorialLv2", canvasUI).SetActive(false);
		for (int i = 1; i <= 4; i++)
		{
			Add("tutorHand" + i, canvasUI);
		}

		GameObject canvasPopup = Add("CanvasPopup", null);
		Add("popupBackLayer", canvasPopup);
		GameObject resultPopup = Add("resultPopup", canvasPopup);
		for (int i = 1; i <= 3; i++)
		{
			Add("star_" + i, resultPopup).SetActive(false);
		}
		Add("PointText", resultPopup).AddComponent<Text>();
		Add("TotalPointText", resultPopup).AddComponent<Text>();
		Add("LeaderBoardBtn", resultPopup).SetActive(false);
		Add("NextBtn", resultPopup).SetActive(false);
		Add("ShareBtn", resultPopup);
		GameObject boardSelectPopup = Add("boardSelectPopup", canvasPopup);
		for (int n = 3; n <= 7; n++)
		{
			Add("Board" + n + "Btn", boardSelectPopup).AddComponent<Image>();
		}
		Add("BoardCloseBtn", boardSelectPopup);

		// This pass runs only after every object exists. A public GameObject field whose name
		// matches no built object makes the indexer throw KeyNotFoundException.
		foreach (FieldInfo field in typeof(GameController).GetFields())
		{
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(gameController, sceneObjects[field.Name]);
			}
		}
		// Start is sent only once every GameObject field has its object.
		controllerObject.SendMessage("Start");
		return gameController;
	}

	/// <summary>
	/// A line gets its tap handler; a button calls the GameController method wired to it.
	/// </summary>
	public static void Tap(string name)
	{
		// Line names repeat across boards, and Find takes the first object in creation order that
		// is active in the hierarchy.
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("no active object " + name);
		}
		else if (target.GetComponent<LineController>() != null)
		{
			target.SendMessage("OnMouseDown");
		}
		else if (BUTTONS.TryGetValue(name, out string method))
		{
			// The message reaches every component on the first active GameController's object,
			// private methods included.
			UnityEngine.Object.FindObjectOfType<GameController>().gameObject.SendMessage(method);
		}
		else
		{
			Console.WriteLine(name + " is neither a line nor a button");
		}
	}

	/// <summary>
	/// One line per active object: its name, its sprite, its text and font, and its x scale where
	/// that is not 1.
	/// </summary>
	public static string Show()
	{
		StringBuilder lines = new StringBuilder();
		// Objects come in creation order; inactive ones, and those under an inactive parent, are
		// left out.
		foreach (Transform item in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			lines.Append(item.name);
			Sprite sprite = item.GetComponent<SpriteRenderer>()?.sprite ?? item.GetComponent<Image>()?.sprite;
			if (sprite != null)
			{
				lines.Append(" sprite=" + sprite.name);
			}
			Text text = item.GetComponent<Text>();
			if (text != null)
			{
				// Newlines are escaped so each object stays on one line, and a null text prints as
				// empty quotes.
				lines.Append(" text=\"" + text.text?.Replace("\n", "\\n") + "\"");
				if (text.font != null)
				{
					lines.Append(" font=" + text.font.name);
				}
			}
			if (item.localScale.x != 1f)
			{
				// Invariant culture keeps a decimal point, so a half scale prints as scale=0.5
				// whatever the locale.
				lines.Append(" scale=" + item.localScale.x.ToString(CultureInfo.InvariantCulture));
			}
			lines.AppendLine();
		}
		return lines.ToString();
	}

	private static GameObject Add(string name, GameObject parent)
	{
		GameObject item = new GameObject(name);
		if (parent != null)
		{
			item.transform.SetParent(parent.transform);
		}
		// TryAdd keeps the first object of each name. A later object with the same name, such as a
		// line of a bigger board, is still built and parented but is not mapped.
		sceneObjects.TryAdd(name, item);
		return item;
	}

	private static GameObject AddSprite(string name, GameObject parent, Sprite sprite)
	{
		GameObject item = Add(name, parent);
		item.AddComponent<SpriteRenderer>().sprite = sprite;
		return item;
	}
}
