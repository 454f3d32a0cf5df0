/*
 * At Start, multiplies every phase time of all child traffic lights by one shared random factor
 * between 0.25 and 1.5.
 */
using UnityEngine;

public class TrafficSection : MonoBehaviour {
	
  private TrafficLight[] lights;
  
  void Start () {
    lights = GetComponentsInChildren<TrafficLight>();
    
    //Time variable
    float rand = Random.Range(0.25f, 1.5f);
    for (int j = 0; j < lights.Length; j++) {
      for (int i = 0; i < lights[j].times.Length; i++){
        lights[j].times[i] *= rand;
      }
    }
  }
}
