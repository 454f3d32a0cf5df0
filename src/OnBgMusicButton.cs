/*
 * Stores the background music choice in the PlayerPrefs key bg_music_off, where 0 means on. Init
 * shows the stored value on the child label and on bgMusic, and OnPress flips it.
 */
using UnityEngine;

public class OnBgMusicButton : MonoBehaviour {

	UILabel label ;
	public GameObject bgMusic ;
	// Use this for initialization
	void Start () 
	{
		Init () ;

	}
	
	public void Init()
	{
		label = GetComponentInChildren<UILabel>();
		if (PlayerPrefs.GetInt("bg_music_off")==0)
		{
			label.text = "On" ;
			bgMusic.gameObject.SetActive(true);
		}
		else
		{
			label.text = "Off" ;
			bgMusic.gameObject.SetActive(false);
		}
	}

	void OnPress(bool pressed)
	{
		// The release call returns early, so one tap flips the setting only once.
		if (!pressed)
			return;
		if (PlayerPrefs.GetInt("bg_music_off")==0)
		{
			PlayerPrefs.SetInt("bg_music_off",1);
			label.text = "Off" ;
			bgMusic.gameObject.SetActive(false);
		}
		else
		{
			PlayerPrefs.SetInt("bg_music_off",0);
			label.text = "On" ;
			bgMusic.gameObject.SetActive(true);
		}
	}
}
