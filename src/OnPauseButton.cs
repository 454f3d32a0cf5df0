/*
 * Pauses by saving PlayerPrefs, replacing the in-game UI with the pause panel, nearly stopping
 * time and muting audio.
 */
using UnityEngine;

public class OnPauseButton : MonoBehaviour {

	public GameObject goPaused ;
	public GameObject goIngame ;

	void Awake()
	{
		// The panel is switched on briefly so its music and control buttons can load the stored
		// settings before it is hidden.
		goPaused.gameObject.SetActive(true);
		goPaused.gameObject.GetComponentInChildren<OnBgMusicButton>().Init();
		goPaused.gameObject.GetComponentInChildren<OnCtrlMethod>().Init();
		goPaused.gameObject.SetActive(false);
	}

	public void OnPress(bool pressed)
	{
		PlayerPrefs.Save();
		goIngame.SetActive(false);
		goPaused.SetActive(true);

		Time.timeScale = 0.000001f;
		AudioListener.volume = 0;
	}
}
