/*
 * Resumes play by showing the in-game UI in place of the pause panel and restoring time and
 * volume.
 */
using UnityEngine;

public class OnButtonContinue : MonoBehaviour {

	public GameObject goPaused ;
	public GameObject goIngame ;

	public void OnPress(bool pressed)
	{
		goIngame.SetActive(true);
		goPaused.SetActive(false);
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}
}
