/*
 * On each physics step, lets its actions proceed only while exactly one collider lies within 2.5
 * units, and makes them stop otherwise.
 */
using UnityEngine;

public class TrafficStopSignalizer : MonoBehaviour {

  public TrafficAction[] actions;
  private float radius = 2.5f;

  void FixedUpdate () {
    Collider [] hitColliders = Physics.OverlapSphere (transform.position, radius);
    if (hitColliders.Length == 1) {
      for (int i = 0; i < actions.Length; i++) {
        actions [i].Stop = false;
      }
    } else {
        for (int i = 0; i < actions.Length; i++) {
          actions [i].Stop = true;
        }
    }
  }
}
