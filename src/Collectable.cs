/*
 * Deactivates this collectable when a Player-tagged collider enters its trigger, logging its
 * level-scoped identifier.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
	// Unique identifier
	public string identifier;
	
	void Start ()
	{
		if(identifier.Length == 0)
		{
			Debug.LogError("Collectable without identifier");
		}
		else
		{
			// Level index prefix: level 3 with "gem" gives "3_gem".
			identifier = Application.loadedLevel + "_" + identifier;
		}
	}
	
	void OnTriggerEnter(Collider c)
	{ 
		if(c.CompareTag("Player"))
		{
			Debug.Log("Found " + identifier);
			gameObject.SetActive(false);
		}
	}
}
