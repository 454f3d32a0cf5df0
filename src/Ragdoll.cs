using UnityEngine;

/// <summary>
/// A pooled pedestrian: walks ahead, runs in a panic, and falls when the player's car hits it.
/// </summary>
public class Ragdoll : MonoBehaviour {
    public float walkSpeed = 1f;
    public float runSpeed = 4f;
    public bool panic;
    public bool fallen;

    void FixedUpdate () {
        if (fallen)
            rigidbody.velocity = Vector3.zero;
        else
            rigidbody.velocity = transform.forward * (panic ? runSpeed : walkSpeed);
    }

    void OnCollisionEnter (Collision c) {
        if (fallen || !c.collider.CompareTag("Player"))
            return;

        fallen = true;
        // Everybody near the fall panics.
        FindObjectOfType<PeoplePool>().Panic(transform.position);
    }

    public void Panic () {
        panic = true;
    }

    /// <summary>
    /// Stands it up, calm.
    /// </summary>
    public void Reset () {
        fallen = false;
        panic = false;
    }
}
