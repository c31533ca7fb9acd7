using UnityEngine;

public class RateUsScript : MonoBehaviour {
	/// <summary>
	/// GeneralScript shows the rate panel once this many puzzles have been opened.
	/// </summary>
	public const int ShowRateFrequency = 3;

	public static int RateUsShowCounter {
		get {
			return PlayerPrefs.GetInt("RateUsShowCounter", 0);
		}
		set {
			PlayerPrefs.SetInt("RateUsShowCounter", value);
			PlayerPrefs.Save();
		}
	}

	public static int IsRateDone {
		get {
			return PlayerPrefs.GetInt("IsRateDone", 0);
		}
		set {
			PlayerPrefs.SetInt("IsRateDone", value);
			PlayerPrefs.Save();
		}
	}

	// Use this for initialization
	void Start() {

	}

	// Update is called once per frame
	void Update() {

	}

	public void OnRateUs() {
		SoundsManager.soundsManager.PlayTap();
		Application.OpenURL("market://details?id=" + Application.identifier);
		// Marks rating done even if the store page never opened, so neither prompt nor hint reward
		// offers it again.
		IsRateDone = 1;
		gameObject.SetActive(false);
	}

	public void OnRatelater() {
		SoundsManager.soundsManager.PlayTap();
		gameObject.SetActive(false);
	}
}
