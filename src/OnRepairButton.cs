/*
 * On press, calls DoBounce on the player car's CarDamage, which is found once in Awake.
 */
using UnityEngine;

public class OnRepairButton : MonoBehaviour {

	CarDamage carDamage ;

	void Awake()
	{
		carDamage = Shared.instance.playerCar.GetComponent <CarDamage>() ;
	}

	void OnPress(bool pressed)
	{
		if (!pressed)
			return;
		carDamage.DoBounce();
	}
}
