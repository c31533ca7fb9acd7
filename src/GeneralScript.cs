/*
 * Drives the main menu scene: it shows one panel at a time, fills the pack list from the SQLite
 * store and the puzzle grid for a chosen pack, and hands the chosen puzzle name to the game scene.
 * Start must build the panel list and the SqliteManager before anything else runs, because
 * GoToPanel and the pack lookups both depend on them. Pack lock state lives in PlayerPrefs and
 * decides which parent each pack card sits under. Locked packs go under the store list, and
 * unlocking moves them back to the pack list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GeneralScript : MonoBehaviour {
	public GameObject loadingPanel;
	public GameObject welcomePanel;
	public GameObject packsPanel;
	public GameObject puzzlesPanel;
	public GameObject storePanel;
	public GameObject exitPanel;
	public GameObject storeItemsParent;
	public GameObject packsParent;
	public GameObject ratePanel;

	// UI
	[SerializeField]
	Text soundText;
	[SerializeField]
	Text packNameTitle, packDetail;
	[SerializeField]
	Pack[] packs;
	[SerializeField]
	Puzzle[] puzzles;

	GameObject[] allPanels;
	SqliteManager sql;
	public static GeneralScript instance;
	[SerializeField]
	Image packTitleImage;
	public Sprite[] PackSprites;
	[SerializeField]
	string[] puzzleNames;

	/// <summary>
	/// The puzzle name goes through the static ArrangeGrid.puzzlename, since scene 1 is a fresh
	/// scene. The rate counter counts each opened puzzle, and Start reads it when this menu loads
	/// again.
	/// </summary>
	public void PuzzleClicked(Puzzle puzzle) {
		SoundsManager.soundsManager.PlayTap();
		ArrangeGrid.puzzlename = puzzle.name;
		MobileAds.NeedInterstitial();
		RateUsScript.RateUsShowCounter++;
		Application.LoadLevel(1);
		loadingPanel.SetActive(true);
	}

	//**********************************store***********************************//
	public void RemoveAds() {
		SoundsManager.soundsManager.PlayTap();
		Store.store.RemoveAds();
	}

	public void Restore() {
		SoundsManager.soundsManager.PlayTap();
		Store.store.RestorePurchases();
	}

	#region GameSetupMehtods
	/// <summary>
	/// Hides every panel in allPanels and then shows the requested one, so only one of them is
	/// visible. It needs Start to have filled allPanels first.
	/// </summary>
	public void GoToPanel(GameObject panel) {
		foreach(GameObject g in allPanels) {
			g.SetActive(false);

		}
		panel.SetActive(true);
	}
	#endregion

	public void Like() {
		SoundsManager.soundsManager.PlayTap();
		GameSettings.Like();
	}

	public void Rate() {
		SoundsManager.soundsManager.PlayTap();
		GameSettings.Rate();
	}

	public void Share() {
		SoundsManager.soundsManager.PlayTap();
		GameSettings.Share();
	}

	public void Sounds() {
		SoundsManager.soundsManager.ToggleMasterVolumeOnOff();

		// Changing text Sounds Off and On
		SetSoundImage();
		SoundsManager.soundsManager.PlayTap();
	}

	public void SetSoundImage() {
		// Picks entry 1 of soundStrings while the master volume is above zero, and entry 0 when it
		// is muted.
		soundText.text = SoundsManager.soundStrings[SoundsManager.soundsManager.GetMasterVolume() > 0 ? 1 : 0];
	}

	public void OpenPacks() {
		SoundsManager.soundsManager.PlayTap();
		GoToPanel(packsPanel);
	}

	public void OpenStore() {
		SoundsManager.soundsManager.PlayTap();
		GoToPanel(storePanel);
	}

	// Packs
	bool GetStatus(string packName, int number) {
		return PlayerPrefs.GetInt("PACK" + packName, 0) == 1 ? true : (number < 4 ? true : false);
	}

	public void SetStatus(string packName, int number, bool status) {
		// Passing false for packs 0 to 3 still stores 1, so those packs can't be locked again.
		PlayerPrefs.SetInt("PACK" + packName, status || number < 4 ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Fills at most nine cards, indexes 0 through 8, in the order getPacks returns them. The star
	/// text is earned stars over five per puzzle; for example, 12 puzzles shows "x/60".
	/// </summary>
	void PopulateAllPacks() {
		List<string> packList = sql.getPacks();
		int index = 0;
		foreach(string pack in packList) {
			if(index > 8) break;
			string starsonpack = sql.getStarsonPack(pack);
			int puzzleCount = sql.getPuzzles(pack);
			bool status = GetStatus(pack, index);
			packs[index].setSprite(pack, PackSprites);
			packs[index].Setup(pack, puzzleCount + " Puzzles", starsonpack + "/" + (puzzleCount * 5), status, index);
			if(!status) {
				// A locked card is moved to the front of the store list. This is how locked packs
				// get offered for sale.
				packs[index].transform.SetParent(storeItemsParent.transform);
				packs[index].transform.SetAsFirstSibling();
			}
			index++;
		}
	}

	public void PackClicked(Pack pack) {
		SoundsManager.soundsManager.PlayTap();
		// An unlocked pack opens its puzzle grid. A locked one starts a purchase using the pack's
		// number.
		if(pack.status) {
			puzzleNames = sql.getPuzzlesOfPack(pack.name).ToArray();

			int index = 0;
			int starsOnpuzzle = 0;
			foreach(Puzzle puzzle in puzzles) {
				// Puzzle slots beyond the pack's puzzle count are hidden. Names beyond the number
				// of slots are not shown.
				if(index > puzzleNames.Length - 1) {
					puzzle.gameObject.SetActive(false);
				} else {
					puzzle.gameObject.SetActive(true);
					starsOnpuzzle = int.Parse(sql.GetStarsonPuzzle(puzzleNames[index]));
					puzzle.Setup(puzzleNames[index], starsOnpuzzle);
				}
				index++;
			}
			packDetail.text = puzzleNames.Length + " PUZZLES";
			packNameTitle.text = pack.name;
			GoToPanel(puzzlesPanel);
			// Copies the icon from the card's first child's first child, so the card prefab must
			// keep that layout.
			packTitleImage.sprite = pack.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite;
		} else {
			Store.store.BuyPack(pack.number);
		}
	}

	private void Awake() {
		instance = this;
	}

	void Start() {
		sql = new SqliteManager();
		allPanels = new GameObject[] {
			packsPanel, puzzlesPanel, storePanel, exitPanel, welcomePanel
		};

		PopulateAllPacks();

		// packsPanel is switched on here, but GoToPanel(welcomePanel) turns it off again right
		// after.
		storePanel.SetActive(false);

		packsPanel.SetActive(true);

		GoToPanel(welcomePanel);

		// When the counter reaches ShowRateFrequency it goes back to zero, and the popup shows
		// only if the player hasn't rated yet.
		if(RateUsScript.RateUsShowCounter >= RateUsScript.ShowRateFrequency) {
			RateUsScript.RateUsShowCounter = 0;
			if(RateUsScript.IsRateDone == 0) {
				ratePanel.SetActive(true); // after 3RD time show rate panel popup
			}
		}
	}

	public void Play() {
		SoundsManager.soundsManager.PlayTap();
		GoToPanel(packsPanel);
	}

	/// <summary>
	/// The index selects from the serialized packs array. The unlock is saved before the card goes
	/// back under packsParent, and the card swaps its store badge for the arrow and stars.
	/// </summary>
	public void UnlockPack(int index) {
		Pack p = packs[index];
		SetStatus(p.name, p.number , true);

		p.transform.SetParent(packsParent.transform);
		p.status = true;
		p.arrowObj.SetActive(true);
		p.starsObj.SetActive(true);
		p.storeObj.SetActive(false);
		SoundsManager.soundsManager.PlayTap();
		GoToPanel(packsPanel);
	}
}
