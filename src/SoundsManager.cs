using UnityEngine;

public class SoundsManager : MonoBehaviour {
	public static SoundsManager soundsManager;

	// The sound setting's label: index 0 when the sound is off, 1 when it is on.
	public static string[] soundStrings = { "SOUND OFF", "SOUND ON" };

	public AudioSource audioSource;
	public AudioClip TapClip;

	void Awake() {
		soundsManager = this;
		AudioListener.volume = GetMasterVolume();
	}

	public void PlayTap() {
		audioSource.clip = TapClip;
		audioSource.Play();
	}

	/// <summary>
	/// Switches the master volume between 1 and 0, kept in PlayerPrefs like the other settings.
	/// </summary>
	public void ToggleMasterVolumeOnOff() {
		PlayerPrefs.SetInt("MasterVolume", GetMasterVolume() > 0 ? 0 : 1);
		PlayerPrefs.Save();
		AudioListener.volume = GetMasterVolume();
	}

	public float GetMasterVolume() {
		return PlayerPrefs.GetInt("MasterVolume", 1);
	}
}
