/*
 * Any press, down or up, shows goGame and hides goQuit.
 */
using UnityEngine;

public class ContinueGame : MonoBehaviour {

	public GameObject goQuit;
	public GameObject goGame;


	public void OnPress(bool pressed){

		goGame.gameObject.SetActive(true);
		goQuit.gameObject.SetActive(false);
	}

}
