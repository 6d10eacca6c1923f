// Stand-in for Unity's engine: vectors, rotations, colours, bounds, Mathf and Random.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        /// <summary>
        /// The unsigned angle in degrees.
        /// </summary>
        public static float Angle(Vector2 from, Vector2 to)
        {
            var lengths = from.magnitude * to.magnitude;
            return lengths == 0 ? 0 : MathF.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1f, 1f)) * 180 / MathF.PI;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>
    /// Kept as Euler angles in degrees, applied z, then x, then y, as Unity does.
    /// </summary>
    public struct Quaternion
    {
        private Vector3 euler;

        public static Quaternion identity => default;
        /// <summary>
        /// The angles come back exactly as they were set, negative or past 360 included; Unity
        /// normalizes eulerAngles into 0 to 360.
        /// </summary>
        public Vector3 eulerAngles => euler;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { euler = euler };
        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            (v.x, v.y) = Turn(v.x, v.y, q.euler.z);
            (v.y, v.z) = Turn(v.y, v.z, q.euler.x);
            (v.z, v.x) = Turn(v.z, v.x, q.euler.y);
            return v;
        }

        private static (float, float) Turn(float a, float b, float degrees)
        {
            var rad = degrees * MathF.PI / 180;
            return (a * MathF.Cos(rad) - b * MathF.Sin(rad), a * MathF.Sin(rad) + b * MathF.Cos(rad));
        }
    }

    public record struct Color(float r, float g, float b, float a = 1f)
    {
        public static Color white => new Color(1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public static float Cos(float f) => MathF.Cos(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// max is never returned in this stub, because NextDouble stays below 1; Unity's float
        /// Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
