// Plain stand-in of the Unity engine (not Unity): Vector2, Vector3, Quaternion, Color, Mathf, Random.
using System;
using System.Globalization;

namespace UnityEngine;

internal static class Fmt
{
    internal static string F(float v) => v.ToString(CultureInfo.InvariantCulture);
    internal static string Any(object v) => v is null ? "null" : v is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : v.ToString();
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    /// <summary>
    /// Prints the shortest invariant-culture form, such as (1, 0.5), whereas Unity pads each number
    /// to a fixed count of decimals, so the strings differ.
    /// </summary>
    public override string ToString() => "(" + Fmt.F(x) + ", " + Fmt.F(y) + ")";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public Vector3(float x, float y) : this(x, y, 0) { }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 right => new Vector3(1, 0, 0);

    public float magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
    public override int GetHashCode() => HashCode.Combine(x, y, z);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
    /// <summary>
    /// Same shortest form as Vector2, unlike Unity's fixed decimals.
    /// </summary>
    public override string ToString() => "(" + Fmt.F(x) + ", " + Fmt.F(y) + ", " + Fmt.F(z) + ")";
}

/// <summary>Rotation; Euler angles apply z, then x, then y (so Euler(0, 90, 0) turns forward into right).</summary>
public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    static Quaternion Axis(float ax, float ay, float az, float degrees)
    {
        double half = degrees * Math.PI / 360.0, s = Math.Sin(half);
        return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(half));
    }

    public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    /// <summary>The rotation matrix, row by row (scaled by 2 / |q|^2 so float rounding of q does not shrink vectors).</summary>
    double[] Matrix()
    {
        // Dividing by the squared norm lets a non-unit quaternion rotate without scaling the
        // vector, and a zero quaternion (s = 0) acts as identity; Unity's operator does not
        // normalize, so such quaternions give other results there.
        double n = (double)x * x + (double)y * y + (double)z * z + (double)w * w, s = n > 0 ? 2 / n : 0;
        double xx = x * (double)x, yy = y * (double)y, zz = z * (double)z, xy = x * (double)y, xz = x * (double)z;
        double yz = y * (double)z, wx = w * (double)x, wy = w * (double)y, wz = w * (double)z;
        var m = new[] { 1 - s * (yy + zz), s * (xy - wz), s * (xz + wy),
                        s * (xy + wz), 1 - s * (xx + zz), s * (yz - wx),
                        s * (xz - wy), s * (yz + wx), 1 - s * (xx + yy) };
        for (int i = 0; i < 9; i++) if (Math.Abs(m[i]) < 1e-12) m[i] = 0;
        return m;
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        double[] m = q.Matrix();
        return new Vector3((float)(m[0] * v.x + m[1] * v.y + m[2] * v.z), (float)(m[3] * v.x + m[4] * v.y + m[5] * v.z),
            (float)(m[6] * v.x + m[7] * v.y + m[8] * v.z));
    }

    public Vector3 eulerAngles
    {
        get
        {
            double[] m = Matrix();
            double ex = Math.Asin(Math.Clamp(-m[5], -1, 1)), ey, ez;
            if (Math.Abs(m[5]) < 0.9999) { ey = Math.Atan2(m[2], m[8]); ez = Math.Atan2(m[3], m[4]); }
            else { ey = Math.Atan2(-m[6], m[0]); ez = 0; }
            return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
        }
        set => this = Euler(value);
    }

    static float Wrap(double radians)
    {
        double d = radians * 180 / Math.PI % 360;
        if (d < 0) d += 360;
        return d > 359.9999 ? 0 : (float)d;
    }

    public override string ToString() => "(" + Fmt.F(x) + ", " + Fmt.F(y) + ", " + Fmt.F(z) + ", " + Fmt.F(w) + ")";
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public Color(float r, float g, float b) : this(r, g, b, 1) { }
    public static Color white => new Color(1, 1, 1, 1);

    public static Color Lerp(Color from, Color to, float t)
    {
        t = Mathf.Clamp01(t);
        return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
    }

    public override string ToString() => "RGBA(" + Fmt.F(r) + ", " + Fmt.F(g) + ", " + Fmt.F(b) + ", " + Fmt.F(a) + ")";
}

public static class Mathf
{
    public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
    public static float Abs(float f) => Math.Abs(f);
    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Cos(float f) => (float)Math.Cos(f);
    public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random
{
    static System.Random generator = new System.Random();
    public static void InitState(int seed) => generator = new System.Random(seed);
    internal static void Reset() => generator = new System.Random();
    /// <summary>min included, max excluded (min when max is not above min).</summary>
    public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    /// <summary>
    /// NextDouble stays below 1, so max is never returned, whereas Unity's float Range includes
    /// max; a seed given to InitState also yields a different sequence than Unity's generator.
    /// </summary>
    public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    /// <summary>
    /// Also never reaches 1, unlike Unity's value, which includes 1.
    /// </summary>
    public static float value => (float)generator.NextDouble();
}
