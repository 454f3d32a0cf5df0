/*
 * On each press, changes gear through the controller and gives every button state sprites[0] when
 * the returned gear is 1, otherwise sprites[1].
 */
using UnityEngine;

public class OnGearChange : MonoBehaviour {

	public Controller controller;

	/// <summary>
	/// Must hold at least two sprite names.
	/// </summary>
	public string[] sprites ;

	UIImageButton btn ;

	void Awake()
	{
		btn = GetComponent <UIImageButton>();
	}

	public void OnPress(bool pressed) {
		if(pressed){
			int gear = controller.ChangeGear();
			if(gear == 1){
				btn.pressedSprite = btn.disabledSprite = btn.hoverSprite = btn.normalSprite = sprites[0];
			}else{
				btn.pressedSprite = btn.disabledSprite = btn.hoverSprite = btn.normalSprite = sprites[1];
			}
		}
	}

}
