// Stand-in for Unity's value types and math helpers: Vector3, Color, Mathf.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
    public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);
    public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
    public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
    /// <summary>
    /// Equals uses the approximate == here, while Unity's Vector3.Equals compares the components
    /// exactly.
    /// </summary>
    public override bool Equals(object o) { return o is Vector3 v && v == this; }
    public override int GetHashCode() { return (x, y, z).GetHashCode(); }
    public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
    public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color white { get { return new Color(1, 1, 1); } }
    public static Color black { get { return new Color(0, 0, 0); } }
    public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
    public static Color red { get { return new Color(1, 0, 0); } }
    /// <summary>
    /// Colors compare exactly here, while Unity's Color == compares them as Vector4 values and so
    /// allows a tiny difference.
    /// </summary>
    public static bool operator ==(Color x, Color y) { return (x.r, x.g, x.b, x.a) == (y.r, y.g, y.b, y.a); }
    public static bool operator !=(Color x, Color y) { return !(x == y); }
    public override bool Equals(object o) { return o is Color c && c == this; }
    public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
}

public static class Mathf
{
    public static int Min(int a, int b) { return Math.Min(a, b); }
    public static int Max(int a, int b) { return Math.Max(a, b); }
    public static float Max(float a, float b) { return Math.Max(a, b); }
    public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
    public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
    public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
    public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    public static int RoundToInt(float v) { return (int)Math.Round(v); }
}
