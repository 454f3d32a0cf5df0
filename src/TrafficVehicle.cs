using UnityEngine;
using System.Collections;

/// <summary>
/// A pooled traffic vehicle: drives ahead, and at a traffic action waits, then follows one of its
/// paths with that path's blinker flashing.
/// </summary>
public class TrafficVehicle : MonoBehaviour {
    public enum BlinkerState {
        Left,
        Right,
        None
    }

    public float speed = 8f;
    public bool waiting;

    void FixedUpdate () {
        rigidbody.velocity = waiting ? Vector3.zero : transform.forward * speed;
    }

    void OnTriggerEnter (Collider c) {
        TrafficAction action = c.GetComponent<TrafficAction>();
        if (action != null) {
            Reset();
            StartCoroutine(FollowPath(action));
        }
    }

    IEnumerator FollowPath (TrafficAction action) {
        waiting = true;
        yield return new WaitForSeconds(action.StopTime);
        while (action.Stop)
            yield return null;
        waiting = false;

        TrafficPath path = action.GetPath();
        Transform lamp = transform.Find("Blinker" + path.blinker);
        float lastBlink = 0f;
        foreach (Transform point in path.GetWayPoints()) {
            while ((point.position - transform.position).sqrMagnitude > 1f) {
                transform.rotation = Quaternion.LookRotation(point.position - transform.position);
                lastBlink += Time.deltaTime;
                if (lamp != null && lastBlink > 0.5f) {
                    lamp.gameObject.SetActive(!lamp.gameObject.activeSelf);
                    lastBlink = 0f;
                }
                yield return null;
            }
        }
        Reset();
    }

    /// <summary>
    /// Stops waiting and path following, and puts the blinkers out.
    /// </summary>
    public void Reset () {
        StopAllCoroutines();
        waiting = false;
        transform.Find("BlinkerLeft").gameObject.SetActive(false);
        transform.Find("BlinkerRight").gameObject.SetActive(false);
    }
}
