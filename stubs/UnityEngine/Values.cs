// Stand-in for Unity's engine (UnityEngine), plain: vectors, rotations, colours, Mathf and Random.
using System;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2 (float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator - (Vector2 a, Vector2 b) {
            return new Vector2(a.x - b.x, a.y - b.y);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3 (float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 one {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static Vector3 forward {
            get { return new Vector3(0f, 0f, 1f); }
        }

        public float sqrMagnitude {
            get { return x * x + y * y + z * z; }
        }

        public float magnitude {
            get { return Mathf.Sqrt(sqrMagnitude); }
        }

        public static Vector3 operator + (Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator - (Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator * (Vector3 a, float d) {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator / (Vector3 a, float d) {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        public static Vector3 Cross (Vector3 a, Vector3 b) {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
            Vector3 step = target - current;
            float distance = step.magnitude;
            if (distance <= maxDistanceDelta)
                return target;
            return current + step / distance * maxDistanceDelta;
        }

        public override string ToString () {
            return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
        }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion (float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        public static Quaternion operator * (Quaternion a, Quaternion b) {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator * (Quaternion q, Vector3 v) {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        public static Quaternion Inverse (Quaternion q) {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        // Degrees, applied z, then x, then y, as in Unity.
        public static Quaternion Euler (float x, float y, float z) {
            return Axis(new Vector3(0f, 1f, 0f), y) * Axis(new Vector3(1f, 0f, 0f), x) * Axis(new Vector3(0f, 0f, 1f), z);
        }

        static Quaternion Axis (Vector3 axis, float degrees) {
            float half = degrees * Mathf.Deg2Rad / 2f;
            Vector3 v = axis * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        // Looks along forward with the world's up kept up.
        public static Quaternion LookRotation (Vector3 forward) {
            // A zero vector gives identity here and nothing is logged. Unity also returns identity
            // but logs a message that the viewing vector is zero.
            if (forward.sqrMagnitude == 0f)
                return identity;
            Vector3 f = forward / forward.magnitude;
            return Euler(-(float)Math.Asin(f.y) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0f);
        }

        public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
            t = Mathf.Clamp(t, 0f, 1f);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f) {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            float wa = 1f - t, wb = t;
            if (dot < 0.9995f) {
                double angle = Math.Acos(dot);
                wa = (float)(Math.Sin((1f - t) * angle) / Math.Sin(angle));
                wb = (float)(Math.Sin(t * angle) / Math.Sin(angle));
            }
            Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
            float length = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }

        public override string ToString () {
            return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ", " + w.ToString("0.00") + ")";
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color (float r, float g, float b) : this(r, g, b, 1f) {
        }

        public Color (float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white {
            get { return new Color(1f, 1f, 1f); }
        }

        public static Color black {
            get { return new Color(0f, 0f, 0f); }
        }

        /// <summary>
        /// This stub compares each channel exactly, while Unity's Color == treats colours whose
        /// channels differ by a tiny epsilon as equal. Equals here uses the same exact test.
        /// </summary>
        public static bool operator == (Color p, Color q) {
            return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a;
        }

        public static bool operator != (Color p, Color q) {
            return !(p == q);
        }

        public override bool Equals (object other) {
            return other is Color && this == (Color)other;
        }

        public override int GetHashCode () {
            return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode();
        }

        public override string ToString () {
            return "RGBA(" + r.ToString("0.000") + ", " + g.ToString("0.000") + ", " + b.ToString("0.000") + ", " + a.ToString("0.000") + ")";
        }
    }

    public static class Mathf {
        public const float Deg2Rad = (float)Math.PI / 180f;
        public const float Rad2Deg = 180f / (float)Math.PI;

        public static float Abs (float f) {
            return Math.Abs(f);
        }

        public static float Sqrt (float f) {
            return (float)Math.Sqrt(f);
        }

        public static float Clamp (float value, float min, float max) {
            return Math.Max(min, Math.Min(max, value));
        }

        public static int Clamp (int value, int min, int max) {
            return Math.Max(min, Math.Min(max, value));
        }

        public static int Min (int a, int b) {
            return Math.Min(a, b);
        }

        public static int RoundToInt (float f) {
            return (int)Math.Round(f);
        }
    }

    public static class Random {
        static System.Random source = new System.Random();

        // The maximum is exclusive.
        public static int Range (int min, int max) {
            return source.Next(min, max);
        }

        /// <summary>
        /// This returns values from min up to but never exactly max, because NextDouble stays below
        /// 1. Unity's float Range can also return max itself.
        /// </summary>
        public static float Range (float min, float max) {
            return min + (float)source.NextDouble() * (max - min);
        }
    }
}
