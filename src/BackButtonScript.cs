using System;
using UnityEngine;

public class BackButtonScript : MonoBehaviour {

	public GameObject SettingsCanvas;					//Setting Canvas to deactivate
	public GameObject WelcomeCanvas;					//Welcome canvas to reactivate
	public AudioSource audioSource;						//The sound to play when any audio source is activated
	public GameObject ExitCanvas;						//Exit Canvas to activate
	public AudioClip TapClip;							//Audio clip for tap ---> can be used for button clicks

	private SqliteManager sql;

	void Start () {
		sql = new SqliteManager ();
	}

	/// <summary>
	/// Reenables welcome screen and disables the exit prompt.
	/// </summary>
	public void ExitCanceled()
	{
		// All taps share one AudioSource, so the clip is set before every Play.
		audioSource.clip = TapClip;
		audioSource.Play ();
		ExitCanvas.SetActive (false);
		WelcomeCanvas.SetActive (true);
	}
	
	/// <summary>
	/// Quits the applicaiton.
	/// </summary>
	public void ExitConfirmed()
	{
		audioSource.clip = TapClip;
		audioSource.Play ();
		// Application.Quit is ignored in the editor.
		Application.Quit ();
	}


	/// <summary>
	/// Settingses the clicked at welcome screen.
	/// </summary>
	public void SettingsClicked()
	{
		audioSource.clip = TapClip;
		audioSource.Play ();
		SettingsCanvas.SetActive (true);
		WelcomeCanvas.SetActive (false);
	}


	/// <summary>
	/// Closes the settings canvas and reaactivates welcome canvas.
	/// </summary>
	public void CloseSettingsClicked()
	{
		audioSource.clip = TapClip;
		audioSource.Play ();
		WelcomeCanvas.SetActive (true);
		SettingsCanvas.SetActive (false);
	}

	/// <summary>
	/// Selects the puzzle randomly and start the game.
	/// </summary>
	public void QuickPlayClicked()
	{
		audioSource.clip = TapClip;
		audioSource.Play ();
		// Random.Range(0, 0) returns 0, so an empty pack or puzzle list throws on indexing.
		string[] packs = sql.getPacks ().ToArray ();						//get packs from database and select random pack
		string[] puzzleNames = sql.getPuzzlesOfPack (packs [UnityEngine.Random.Range (0, packs.Length)]).ToArray ();
		ArrangeGrid.puzzlename = puzzleNames[UnityEngine.Random.Range(0,puzzleNames.Length)];
		// Only puzzles with more than 20 words open scene 1, and the puzzle checked is the one that
		// loads; otherwise another pack's puzzle is drawn and nothing loads on this click.
		if (sql.getwordsofpuzzle (ArrangeGrid.puzzlename).Count > 20) {
			Application.LoadLevel (1);
		} else {
			puzzleNames = sql.getPuzzlesOfPack (packs [UnityEngine.Random.Range (0, packs.Length)]).ToArray ();
			ArrangeGrid.puzzlename = puzzleNames[UnityEngine.Random.Range(0,puzzleNames.Length)];
		}


	}

	void Update(){
		// Escape closes settings first; from the welcome screen it opens the exit prompt;
		// elsewhere it does nothing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (SettingsCanvas.activeInHierarchy) {
				WelcomeCanvas.SetActive (true);
				SettingsCanvas.SetActive (false);
			} else if (WelcomeCanvas.activeInHierarchy) {
				ExitCanvas.SetActive (true);
			}
		}
	}
}
