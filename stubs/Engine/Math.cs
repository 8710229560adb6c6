// Stand-in for the Unity engine's math types (UnityEngine): the vector, rotation and random
// members the game's scripts call, on top of System.Numerics. Not the engine.
using System;
using Sn = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this / m : zero; } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
        internal Sn.Vector3 N { get { return new Sn.Vector3(x, y, z); } }
        internal static Vector3 From(Sn.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
        // Unity's order: z, then x, then y; degrees.
        public static Quaternion Euler(float x, float y, float z)
        {
            const float r = (float)(Math.PI / 180);
            return From(Sn.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
        }
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            // A zero direction gives identity silently here; Unity also gives identity but logs
            // "Look rotation viewing vector is zero".
            if (f == Vector3.zero) return identity;
            float yaw = (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
            float pitch = (float)(Math.Asin(Math.Clamp(-f.y, -1f, 1f)) * 180 / Math.PI);
            return Euler(pitch, yaw, 0);
        }
        public static Quaternion Inverse(Quaternion q) { return From(Sn.Quaternion.Inverse(q.N)); }
        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(Sn.Quaternion.Multiply(a.N, b.N)); }
        public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Sn.Vector3.Transform(v.N, q.N)); }
        internal Sn.Quaternion N { get { return new Sn.Quaternion(x, y, z, w); } }
        internal static Quaternion From(Sn.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public static class Random
    {
        static readonly System.Random kaynak = new System.Random();
        // Integer range leaves out max, as in Unity.
        public static int Range(int min, int max) { return max <= min ? min : kaynak.Next(min, max); }
    }
}
