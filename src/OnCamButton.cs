/*
 * Switches the main camera between CamFixTo and CamSmoothFollow on each press, and state records
 * which one is active.
 */
using UnityEngine;

public class OnCamButton : MonoBehaviour {

	int state = 0;

	public void OnPress(bool pressed)
	{
		if (!pressed)
			return;

		// Both are turned off first so that exactly one is on when the toggle ends.
		Camera.main.GetComponent<CamSmoothFollow>().enabled = false;
		Camera.main.GetComponent<CamFixTo>().enabled = false;

		if (state == 0)
		{
			Camera.main.GetComponent<CamFixTo>().enabled = true;
			state = 1;
		}
		else
		{
			Camera.main.GetComponent<CamSmoothFollow>().enabled = true;
			state = 0;
		}
	}
}
