// Stand-in for Unity's engine (UnityEngine), plain physics: bodies move by their velocity, every collider
// is a sphere round its object, and a pair that starts to touch is told so. No forces between bodies.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Rigidbody : Component {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f;
        public bool isKinematic;

        public void Sleep () {
            velocity = angularVelocity = Vector3.zero;
        }

        public void MovePosition (Vector3 position) {
            transform.position = position;
        }

        public void MoveRotation (Quaternion rotation) {
            transform.rotation = rotation;
        }

        public void AddForce (Vector3 force) {
            velocity += force / mass * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component {
        public bool enabled = true, isTrigger;
        public float radius = 0.5f;
    }

    public class Collision {
        public Collider collider;

        internal Collision (Collider collider) {
            this.collider = collider;
        }
    }

    public class Renderer : Component {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Material {
        public Color color = Color.white;

        public override string ToString () {
            return color.ToString();
        }
    }

    public static class Physics {
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        // Enabled colliders of active objects that touch the sphere.
        public static Collider[] OverlapSphere (Vector3 position, float radius) {
            return Array.FindAll(Colliders(), delegate(Collider c) { return (c.transform.position - position).magnitude < radius + c.radius; });
        }

        static Collider[] Colliders () {
            return Array.FindAll(Object.FindObjectsOfType<Collider>(), delegate(Collider c) { return c.enabled; });
        }

        // One step: bodies move, then each pair that starts to touch, one side with a body, gets
        // OnTriggerEnter when either is a trigger, else OnCollisionEnter, on both sides.
        internal static void Step () {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                if (!body.isKinematic)
                    body.transform.position += body.velocity * Time.deltaTime;
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            Collider[] colliders = Colliders();
            for (int i = 0; i < colliders.Length; i++) {
                for (int j = i + 1; j < colliders.Length; j++) {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius || (a.rigidbody == null && b.rigidbody == null))
                        continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair))
                        continue;
                    if (a.isTrigger || b.isTrigger) {
                        a.gameObject.Send("OnTriggerEnter", b);
                        b.gameObject.Send("OnTriggerEnter", a);
                    } else {
                        a.gameObject.Send("OnCollisionEnter", new Collision(b));
                        b.gameObject.Send("OnCollisionEnter", new Collision(a));
                    }
                }
            }
            touching = now;
        }
    }
}
