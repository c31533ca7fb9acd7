// The two scenes, built as Unity loads them: the objects and fields that the game's scripts read.
// Level 0 is the menu, level 1 the puzzle.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static readonly Color Gold = new Color(1, 0.84f, 0);
	public static readonly Color Dark = new Color(0.2f, 0.2f, 0.2f);

	// What the host taps and reads.
	public static Pack[] Packs;
	public static Puzzle[] Puzzles;
	public static BackButtonScript Back;
	public static ArrangeGrid Grid;
	public static HintPanel Hint;

	/// <summary>
	/// Only records the builders. Nothing is built until Application.LoadLevel and the next
	/// PlayerLoop.Frame.
	/// </summary>
	public static void Register() {
		PlayerLoop.Register(0, Menu);
		PlayerLoop.Register(1, Game);
	}

	/// <summary>
	/// Runs while PlayerLoop is loading, so Wake sends nothing until the whole tree exists and
	/// every field below is already set.
	/// </summary>
	static void Menu() {
		AudioClip tap = Sounds();
		GameObject canvas = Make("Canvas", null);
		GeneralScript general = canvas.AddComponent<GeneralScript>();
		// Loading, Settings and Rate start inactive, and the other panels start active.
		general.loadingPanel = Make("Loading", canvas, false);
		general.welcomePanel = Make("Welcome", canvas);
		general.packsPanel = Make("Packs", canvas);
		general.packsParent = Make("PacksList", general.packsPanel);
		general.puzzlesPanel = Make("Puzzles", canvas);
		general.storePanel = Make("Store", canvas);
		general.storeItemsParent = Make("StoreList", general.storePanel);
		general.exitPanel = Make("Exit", canvas);
		GameObject settings = Make("Settings", canvas, false);
		general.ratePanel = Make("Rate", canvas, false);
		general.ratePanel.AddComponent<RateUsScript>();
		// Set finds the fields by name. If GeneralScript has no field of that name, GetField
		// returns null and the SetValue call throws.
		Set(general, "soundText", Label("SoundText", settings));
		Set(general, "packNameTitle", Label("Title", general.puzzlesPanel));
		Set(general, "packDetail", Label("Detail", general.puzzlesPanel));
		Set(general, "packTitleImage", Make("TitleImage", general.puzzlesPanel).AddComponent<Image>());

		general.PackSprites = new Sprite[9];
		Packs = new Pack[9];
		// Nine tiles and nine sprites, one of each per pack. The host and tests read tile children
		// by index, so the order of the Make calls below is the layout.
		for (int i = 0; i < 9; i++) {
			general.PackSprites[i] = new Sprite { name = "pack" + (i + 1) };
			// Children: 0 the frame holding the icon, 1 arrow, 2 store badge, 3 stars, 4-6 the texts.
			Pack pack = Packs[i] = Make("Pack", general.packsParent).AddComponent<Pack>();
			// The icon sits inside Frame, so Frame is child 0 and Icon is not a direct child of
			// the tile.
			pack.Icon = Make("Icon", Make("Frame", pack.gameObject)).AddComponent<Image>();
			pack.arrowObj = Make("Arrow", pack.gameObject);
			pack.storeObj = Make("StoreBadge", pack.gameObject);
			pack.starsObj = Make("Stars", pack.gameObject);
			Set(pack, "nameText", Label("Name", pack.gameObject));
			Set(pack, "descriptionText", Label("Description", pack.gameObject));
			Set(pack, "starsText", Label("StarsText", pack.gameObject));
		}
		Set(general, "packs", Packs);

		// Twelve slots. The host prints only the active ones, and the tests expect slots beyond a
		// pack's puzzle count to be inactive after a tap.
		Puzzles = new Puzzle[12];
		for (int i = 0; i < 12; i++) {
			// Children: 0 the three stars, 1 the name.
			Puzzle puzzle = Puzzles[i] = Make("Puzzle", general.puzzlesPanel).AddComponent<Puzzle>();
			GameObject stars = Make("Stars", puzzle.gameObject);
			// Stars must be child 0 and hold exactly three Texts, because the host counts gold
			// through GetChild(0).GetChild(0..2).
			Set(puzzle, "stars", new Text[] { Label("1", stars), Label("2", stars), Label("3", stars) });
			Set(puzzle, "nameText", Label("Name", puzzle.gameObject));
			Set(puzzle, "gold", Gold);
			Set(puzzle, "dark", Dark);
		}
		Set(general, "puzzles", Puzzles);

		Back = canvas.AddComponent<BackButtonScript>();
		Back.SettingsCanvas = settings;
		Back.WelcomeCanvas = general.welcomePanel;
		Back.ExitCanvas = general.exitPanel;
		Back.audioSource = canvas.AddComponent<AudioSource>();
		Back.TapClip = tap;
		canvas.AddComponent<PuzzleClickScript>();
	}

	/// <summary>
	/// Built like Menu, under loading. Sounds is called again because Load destroyed the menu's
	/// SoundsManager with the rest of the old scene.
	/// </summary>
	static void Game() {
		Sounds();
		GameObject canvas = Make("GameCanvas", null);
		Grid = canvas.AddComponent<ArrangeGrid>();
		GameObject panel = Make("Grid", canvas);
		panel.AddComponent<ArrangeMe>();
		panel.AddComponent<AspectRatioFitter>();
		((RectTransform)panel.transform).rect = new Rect(0, 0, 720, 1280);
		// Rows and cells are named 1 to 11, so each cell has the path row/column/Text. Each row
		// also fills ArrangeGrid's field Row1 to Row11.
		for (int r = 1; r <= 11; r++) {
			GameObject row = Make(r.ToString(), panel);
			row.AddComponent<HorizontalLayoutGroup>();
			for (int c = 1; c <= 11; c++) Label("Text", Make(c.ToString(), row));
			Set(Grid, "Row" + r, row);
		}
		Grid.CorrectWordParent = Make("WordList", canvas);
		Grid.TextBlock = Make("TextBlock", canvas);
		Grid.TextBlock.AddComponent<VerticalLayoutGroup>();
		Grid.CorrectWord = Make("Word", canvas, false);
		Label("Text", Grid.CorrectWord);
		Grid.WinCanvas = Make("Win", canvas);
		Grid.BestTime = Label("BestTime", canvas).gameObject;
		Grid.GridFont = new Font { name = "grid" };

		Text timer = Label("Timer", canvas);
		// TimerScript gets the Text on its own object through its private text field.
		Set(timer.gameObject.AddComponent<TimerScript>(), "text", timer);
		GameObject hint = Make("HintPanel", canvas, false);
		Hint = hint.AddComponent<HintPanel>();
		Hint.rateUs = Make("RateUs", hint).AddComponent<CanvasGroup>();
		Hint.likeUs = Make("LikeUs", hint).AddComponent<CanvasGroup>();
		Hint.shareUs = Make("ShareUs", hint).AddComponent<CanvasGroup>();
		// Hints use the same Gold as earned stars, so hinted cells are counted by comparing
		// colours with Scenes.Gold.
		Make("TouchController", canvas).AddComponent<TouchController>().hintColor = Gold;
	}

	static AudioClip Sounds() {
		SoundsManager sounds = Make("SoundsManager", null).AddComponent<SoundsManager>();
		sounds.audioSource = sounds.gameObject.AddComponent<AudioSource>();
		// The clip is also returned so that the menu's back button is given the same tap clip.
		return sounds.TapClip = new AudioClip { name = "tap" };
	}

	/// <summary>
	/// Passing active false builds an object that starts hidden.
	/// </summary>
	static GameObject Make(string name, GameObject parent, bool active = true) {
		GameObject made = new GameObject(name);
		if (parent != null) made.transform.SetParent(parent.transform);
		made.SetActive(active);
		return made;
	}

	static Text Label(string name, GameObject parent) {
		return Make(name, parent).AddComponent<Text>();
	}

	// Fills a field as the editor does, private [SerializeField] ones too.
	static void Set(object target, string field, object value) {
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
