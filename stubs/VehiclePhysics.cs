// Stand-in for the vehicle-physics package, plain: a car that follows its inputs along its heading,
// with no wheels or tyres of its own; settings, damage and gear state for the scripts to read.
using UnityEngine;

public class CarControl : MonoBehaviour {
    public bool readUserInput = true;
    public int gearInput;
    public float motorInput, steerInput, handbrakeInput;
    public float topSpeed = 20f;

    void FixedUpdate () {
        Vector3 target = transform.forward * (gearInput * motorInput * topSpeed);
        if (handbrakeInput > 0f)
            target = Vector3.zero;
        rigidbody.velocity = Vector3.MoveTowards(rigidbody.velocity, target, 10f * Time.deltaTime);
        // Steering turns the car only while it moves.
        if (rigidbody.velocity.magnitude > 0.1f)
            transform.rotation = transform.rotation * Quaternion.Euler(0f, steerInput * 45f * Time.deltaTime, 0f);
    }
}

public class CarSettings : MonoBehaviour {
    public bool abs = true, esp = true, tc = true;
}

public class CarWheel : MonoBehaviour {
}

public class CarDamage : MonoBehaviour {
    public int damage;

    void OnCollisionEnter (Collision c) {
        damage++;
    }

    public void DoBounce () {
        damage = 0;
    }
}

public class CarSound : MonoBehaviour {
    // -1 in reverse, else 0 to 3 by speed.
    public int currentGear;

    void Update () {
        if (GetComponent<CarControl>().gearInput < 0)
            currentGear = -1;
        else
            currentGear = Mathf.Min(3, (int)(rigidbody.velocity.magnitude / 5f));
    }
}

public class CamSmoothFollow : MonoBehaviour {
}

public class CamFixTo : MonoBehaviour {
}
