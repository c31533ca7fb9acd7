/*
 * A hint popup that gives a hint either through a video or after the player rates, likes or
 * shares. Each of the last three can be done only once, and its flag is kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintPanel : MonoBehaviour {

	public CanvasGroup rateUs, likeUs, shareUs;

	/// <summary>
	/// A flag stored as 1 once the like option has been used. It is saved right away, so it lasts
	/// between sessions.
	/// </summary>
	public static int IsLikeDone {
		get {
			return PlayerPrefs.GetInt("IsLikeDone", 0);
		}
		set {
			PlayerPrefs.SetInt("IsLikeDone", value);
			PlayerPrefs.Save();
		}
	}

	public static int IsShareDone {
		get {
			return PlayerPrefs.GetInt("IsShareDone", 0);
		}
		set {
			PlayerPrefs.SetInt("IsShareDone", value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Runs each time the popup opens. Options already done are shown at half alpha and can't be
	/// used.
	/// </summary>
	void OnEnable() {
		if(RateUsScript.IsRateDone == 1) {
			rateUs.alpha = 0.5f;
			rateUs.interactable = false;
		} else {
			rateUs.alpha = 1;
			rateUs.interactable = true;
		}

		if(IsLikeDone == 1) {
			likeUs.alpha = 0.5f;
			likeUs.interactable = false;
		} else {
			likeUs.alpha = 1;
			likeUs.interactable = true;
		}

		if(IsShareDone == 1) {
			shareUs.alpha = 0.5f;
			shareUs.interactable = false;
		} else {
			shareUs.alpha = 1;
			shareUs.interactable = true;
		}
	}

	public void OnVideoWatch() {
		SoundsManager.soundsManager.PlayTap();
		// Shows the hint right away, without the one-second delay that the other options use.
		TouchController.instance.ShowHint();
		gameObject.SetActive(false);
	}

	public void OnRateUs() {
		SoundsManager.soundsManager.PlayTap();
		Application.OpenURL("market://details?id=" + Application.identifier);
		RateUsScript.IsRateDone = 1;
		gameObject.SetActive(false);
		// GiveReward is looked up by name, so renaming that method stops the reward.
		Invoke("GiveReward",1);
	}

	public void OnLikeUs() {
		SoundsManager.soundsManager.PlayTap();
		GameSettings.Like();
		IsLikeDone=1;
		Invoke("GiveReward",1);
		gameObject.SetActive(false);
	}

	public void OnShareUs() {
		SoundsManager.soundsManager.PlayTap();
		GameSettings.Share();
		IsShareDone=1;
		Invoke("GiveReward",1);
		gameObject.SetActive(false);
	}

	public void OnClose() {
		SoundsManager.soundsManager.PlayTap();
		gameObject.SetActive(false);
	}
	void GiveReward(){
		// Passes true, the same call used when a video has been watched, so each of the three
		// options gives the player a hint.
		TouchController.instance.DoneWatchingVideo(true);

	}
}
