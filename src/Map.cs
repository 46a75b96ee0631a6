using UnityEngine;

/// <summary>
/// The board and rules of the game scene: two identical tiles that can be joined by a path of at
/// most three straight segments through empty cells are removed. GUIManager reaches it through
/// GamePlay and ins.
/// </summary>
public class Map : MonoBehaviour
{
	public GameObject ThingPrefab;
	public GameObject Board;
	public UISprite Background;
	public int Rows = 4;
	public int Columns = 4;
	public int Kinds = 4;

	static public Map ins;
	static public Map GamePlay;

	public int Level;
	public float TimeMapGame;
	public float TimeGame;
	public bool GameWin;
	public int Score;
	public bool cantHint = true;

	/// <summary>The tiles by row and column; null is an empty cell. A tile's sprite names its kind.</summary>
	public UISprite[,] Things;
	public int ChosenRow = -1;
	public int ChosenColumn = -1;

	/// <summary>
	/// The level is built here, so that GUIManager.Start reads the level and difficulty of a
	/// resumed game.
	/// </summary>
	void Awake()
	{
		ins = this;
		GamePlay = this;
		Level = GUIMenu.LevelChoose;
		LoadGame();
		loadUIBg();
	}

	void Update()
	{
		if (!GameWin) {
			TimeGame += Time.deltaTime;
		}
	}

	/// <summary>
	/// A tile's click. The first pick is chosen; a second pick of the same kind that can be joined
	/// to it removes both, any other becomes the chosen one.
	/// </summary>
	public void ChooseThing(int row, int column)
	{
		UISprite thing = Things[row, column];
		if (thing == null) {
			return;
		}
		if (ChosenRow >= 0 && (ChosenRow != row || ChosenColumn != column)
			&& Things[ChosenRow, ChosenColumn].spriteName == thing.spriteName && CanJoin(ChosenRow, ChosenColumn, row, column)) {
			Destroy(thing.gameObject);
			Destroy(Things[ChosenRow, ChosenColumn].gameObject);
			Things[row, column] = null;
			Things[ChosenRow, ChosenColumn] = null;
			ChosenRow = -1;
			Score += 10;
			cantHint = true;
			if (Count() == 0) {
				Win();
			} else {
				CheckAndSwapThings();
			}
			return;
		}
		ChosenRow = row;
		ChosenColumn = column;
		thing.GetComponent<ChooseScript>().Choose();
	}

	/// <summary>
	/// Stars by GUIManager.StarFadeIn's rule, kept when more than before; the next of the eight
	/// levels opens; then Level moves on, which GUIManager's win branch counts on.
	/// </summary>
	void Win()
	{
		GameWin = true;
		int star = 1;
		if (TimeGame < TimeMapGame / 2f) {
			star = 3;
		} else if (TimeGame < (TimeMapGame * 3f) / 4f) {
			star = 2;
		}
		if (star > PlayerPrefs.GetInt("StarLV" + GUIMenu.Difficulty + Level)) {
			PlayerPrefs.SetInt("StarLV" + GUIMenu.Difficulty + Level, star);
		}
		if (Level + 1 < 8 && !PlayerPrefs.HasKey("StarLV" + GUIMenu.Difficulty + (Level + 1))) {
			PlayerPrefs.SetInt("StarLV" + GUIMenu.Difficulty + (Level + 1), 0);
		}
		PlayerPrefs.Save();
		Level++;
	}

	public void SetHightScore(int score, int difficulty, int level)
	{
		PlayerPrefs.SetInt("HightScoreLV" + difficulty + level, score);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Shows a pair that can be joined; no other hint is given until a pair is removed.
	/// </summary>
	public void HintGame()
	{
		int a, b;
		if (FindPair(out a, out b)) {
			Things[a / Columns, a % Columns].GetComponent<ChooseScript>().Choose();
			Things[b / Columns, b % Columns].GetComponent<ChooseScript>().Choose();
			cantHint = false;
		}
	}

	/// <summary>Reshuffles the tiles still on the board.</summary>
	public void ResetMap()
	{
		for (int i = Rows * Columns - 1; i > 0; i--) {
			int j = Random.Range(0, i + 1);
			UISprite x = Things[i / Columns, i % Columns];
			UISprite y = Things[j / Columns, j % Columns];
			if (x != null && y != null) {
				string kind = x.spriteName;
				x.spriteName = y.spriteName;
				y.spriteName = kind;
			}
		}
		ChosenRow = -1;
	}

	/// <summary>Reshuffles until a pair can be joined, while tiles are left.</summary>
	public void CheckAndSwapThings()
	{
		int a, b;
		while (Count() > 0 && !FindPair(out a, out b)) {
			ResetMap();
		}
	}

	public void SaveGame()
	{
		string[] board = new string[Rows * Columns];
		for (int i = 0; i < board.Length; i++) {
			UISprite thing = Things[i / Columns, i % Columns];
			board[i] = thing == null ? "" : thing.spriteName;
		}
		PlayerPrefs.SetInt("SaveDifficulty", GUIMenu.Difficulty);
		PlayerPrefs.SetInt("SaveLevel", Level);
		PlayerPrefs.SetFloat("SaveTime", TimeGame);
		PlayerPrefs.SetInt("SaveScore", Score);
		PlayerPrefs.SetString("SaveBoard", string.Join(",", board));
		PlayerPrefs.SetInt("SAVE", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Builds the current Level: the saved game when GUIMenu.LoadSave is set, else a new board.
	/// </summary>
	public void LoadGame()
	{
		string[] board = new string[Rows * Columns];
		bool newBoard = !GUIMenu.LoadSave;
		if (!newBoard) {
			GUIMenu.LoadSave = false;
			GUIMenu.Difficulty = PlayerPrefs.GetInt("SaveDifficulty");
			Level = PlayerPrefs.GetInt("SaveLevel");
			TimeGame = PlayerPrefs.GetFloat("SaveTime");
			Score = PlayerPrefs.GetInt("SaveScore");
			board = PlayerPrefs.GetString("SaveBoard").Split(',');
		} else {
			TimeGame = 0;
			Score = 0;
			// Each kind Rows * Columns / Kinds times, an even number.
			for (int i = 0; i < board.Length; i++) {
				board[i] = "thing" + (i % Kinds);
			}
		}
		GameWin = false;
		cantHint = true;
		switch (GUIMenu.Difficulty) {
		case 1:
			TimeMapGame = GameConfig.TIME_GAME_EASY;
			break;
		case 2:
			TimeMapGame = GameConfig.TIME_GAME_NORMAL;
			break;
		case 3:
			TimeMapGame = Level < 4 ? GameConfig.TIME_GAME_HARD_1 : GameConfig.TIME_GAME_HARD_2;
			break;
		}

		if (Things != null) {
			foreach (UISprite thing in Things) {
				if (thing != null) {
					Destroy(thing.gameObject);
				}
			}
		}
		Things = new UISprite[Rows, Columns];
		for (int i = 0; i < board.Length; i++) {
			if (board[i] != "") {
				GameObject thing = Instantiate(ThingPrefab, new Vector3(i % Columns, -(i / Columns), 0), Quaternion.identity) as GameObject;
				thing.transform.parent = Board.transform;
				thing.name = "Thing" + (i / Columns) + (i % Columns);
				Things[i / Columns, i % Columns] = thing.GetComponent<UISprite>();
				Things[i / Columns, i % Columns].spriteName = board[i];
			}
		}
		ChosenRow = -1;
		if (newBoard) {
			ResetMap();
			CheckAndSwapThings();
		}
	}

	/// <summary>The background follows "modeGame": 0 the first theme, any other value the second.</summary>
	public void loadUIBg()
	{
		if (PlayerPrefs.GetInt("modeGame") == 0) {
			Background.spriteName = "bg-mode1";
		} else {
			Background.spriteName = "bg-mode2";
		}
	}

	int Count()
	{
		int count = 0;
		foreach (UISprite thing in Things) {
			if (thing != null) {
				count++;
			}
		}
		return count;
	}

	/// <summary>The first two tiles, as row * Columns + column, that can be joined.</summary>
	bool FindPair(out int a, out int b)
	{
		for (a = 0; a < Rows * Columns; a++) {
			for (b = a + 1; b < Rows * Columns; b++) {
				UISprite x = Things[a / Columns, a % Columns];
				UISprite y = Things[b / Columns, b % Columns];
				if (x != null && y != null && x.spriteName == y.spriteName && CanJoin(a / Columns, a % Columns, b / Columns, b % Columns)) {
					return true;
				}
			}
		}
		b = 0;
		return false;
	}

	/// <summary>The ring around the grid counts as empty.</summary>
	bool Free(int row, int column)
	{
		return row < 0 || column < 0 || row >= Rows || column >= Columns || Things[row, column] == null;
	}

	/// <summary>A straight run between two cells of a row or a column, empty between them.</summary>
	bool Line(int r1, int c1, int r2, int c2)
	{
		if (r1 != r2 && c1 != c2) {
			return false;
		}
		int dr = r2 > r1 ? 1 : r2 < r1 ? -1 : 0;
		int dc = c2 > c1 ? 1 : c2 < c1 ? -1 : 0;
		for (int r = r1 + dr, c = c1 + dc; r != r2 || c != c2; r += dr, c += dc) {
			if (!Free(r, c)) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// At most three segments: the path turns at (r1, c) and (r2, c) for a column c, or at (r, c1)
	/// and (r, c2) for a row r, the ring included; a straight line or one turn is the case where a
	/// corner is an end.
	/// </summary>
	bool CanJoin(int r1, int c1, int r2, int c2)
	{
		for (int c = -1; c <= Columns; c++) {
			if ((c == c1 || Free(r1, c)) && (c == c2 || Free(r2, c)) && Line(r1, c1, r1, c) && Line(r1, c, r2, c) && Line(r2, c, r2, c2)) {
				return true;
			}
		}
		for (int r = -1; r <= Rows; r++) {
			if ((r == r1 || Free(r, c1)) && (r == r2 || Free(r, c2)) && Line(r1, c1, r, c1) && Line(r, c1, r, c2) && Line(r, c2, r2, c2)) {
				return true;
			}
		}
		return false;
	}
}
