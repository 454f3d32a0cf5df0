/*
 * Keeps a fixed pool of pedestrians indexed [prefab][copy]. Awake builds every copy, SpawnPeople
 * recycles one to a given pose, and Panic makes active ones near a point panic.
 */
using UnityEngine;

public class PeoplePool : MonoBehaviour {
	public GameObject[] objs;
	public Logic logic;
	private Ragdoll[][] ragdoll;
	private GameObject[][] people;
	private Transform[][] peopleTransf;

	private float timeLeft;
	/// <summary>
	/// Copies made per prefab; with three prefabs Awake creates six people.
	/// </summary>
	private int maxPerSort = 2;
	
	private void Awake () {
		people = new GameObject[objs.Length][];
		peopleTransf = new Transform[objs.Length][];
		ragdoll = new Ragdoll[objs.Length][];

		Vector3 defPos = new Vector3 (0, -100, -100);
		for (int i=0; i < objs.Length; i++) {
			people[i] = new GameObject[maxPerSort];
			peopleTransf[i] = new Transform[maxPerSort];
			ragdoll[i] = new Ragdoll[maxPerSort];
			for (int j=0; j < maxPerSort; j++) {
				people[i][j] = (GameObject) Instantiate (objs[i], defPos, Quaternion.identity);
				ragdoll[i][j] = people[i][j].GetComponent<Ragdoll>();
				peopleTransf[i][j] = people[i][j].transform;
				people[i][j].gameObject.SetActive(true);
			}
		}
	}

	public void Panic (Vector3 ragdollPos) {
		for (int i=0; i < objs.Length; i++) {
			for (int j=0; j < maxPerSort; j++) {	
				if (people[i][j].activeSelf) {
					float distToRag = (peopleTransf[i][j].position - ragdollPos).sqrMagnitude;
					// Squared distance is compared, so only people within 25 units react.
					if (distToRag < 625) { // 25 * 25
						ragdoll[i][j].Panic ();
					}
				}
			}
		}
	}

	public bool SpawnPeople (Vector3 pos, Quaternion rot) {
		// The scan starts at a random prefab and does not wrap, so with three prefabs and j = 2
		// only the last prefab's copies are candidates.
		int j = Random.Range(0, objs.Length);
		for (int i=j; i < objs.Length; i++) {
			for (int k=0; k < maxPerSort; k++) {
				float distToPlayer = (peopleTransf[i][k].position - Shared.instance.playerCar.transform.position).sqrMagnitude;
				// A copy is reused if inactive or over 50 units from the player car; the first
				// match is moved, activated and reset.
				if (!people[i][k].activeSelf || distToPlayer > 2500) { // 50 * 50
					peopleTransf[i][k].position = pos;
					peopleTransf[i][k].rotation = rot;
					people[i][k].gameObject.SetActive(true);
					ragdoll[i][k].Reset ();
					return true;
				}
			}
		}
		// False means every candidate from j onward is active and near the player.
		return false;
	}
}
