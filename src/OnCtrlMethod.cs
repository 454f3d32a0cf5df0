/*
 * Stores the steering method in the PlayerPrefs key control_method, where 0 means touch and
 * anything else means tilt. Init shows the stored method and shows btnSteer only for touch, and
 * OnPress flips the setting.
 */
using UnityEngine;

public class OnCtrlMethod : MonoBehaviour {

	UILabel label ;
	public GameObject btnSteer ;
	// Use this for initialization
	void Start () 
	{
		Init();	
	}
	
	public void Init()
	{
		label = GetComponentInChildren<UILabel>();
		if (PlayerPrefs.GetInt("control_method")==0)
		{
			label.text = "Touch" ;
			btnSteer.gameObject.SetActive(true);
		}
		else
		{
			label.text = "Tilt" ;
			btnSteer.gameObject.SetActive(false);
		}
	}

	void OnPress(bool pressed)
	{
		// The release call returns early, so one tap toggles only once.
		if (!pressed)
			return;
		if (PlayerPrefs.GetInt("control_method")==0)
		{
			PlayerPrefs.SetInt("control_method",1);
			label.text = "Tilt" ;
			btnSteer.gameObject.SetActive(false);
		}
		else
		{
			PlayerPrefs.SetInt("control_method",0);
			label.text = "Touch" ;
			btnSteer.gameObject.SetActive(true);
		}
	}
}
