// Stand-in for the Unity engine: the math types that the scripts use; rotations are System.Numerics'.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => ((N.Vector3)(a - b)).Length();
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion
    {
        const float Stopnie = 180 / System.MathF.PI;
        public float x, y, z, w;
        Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
        N.Quaternion Q => new N.Quaternion(x, y, z, w);
        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y / Stopnie, x / Stopnie, z / Stopnie));
        internal Quaternion Inverse => new Quaternion(N.Quaternion.Inverse(Q));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Q * b.Q);
        public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q.Q);
        public Vector3 eulerAngles => new Vector3(
            Kat(System.MathF.Asin(System.Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Kat(System.MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
            Kat(System.MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
        static float Kat(float radiany) => (radiany * Stopnie + 360) % 360;
    }

    /// <summary>
    /// This Color has no alpha component, unlike Unity's Color, which has r, g, b and a.
    /// </summary>
    public struct Color
    {
        public float r, g, b;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static readonly System.Random los = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => los.Next(minInclusive, maxExclusive);
    }
}
