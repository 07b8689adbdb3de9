// Stand-in for Unity's engine: the vector, rotation and number math that the scripts call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => (float)Math.Sqrt(sqrMagnitude);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        /// <summary>
        /// Unity also offers float * Vector3, Vector3 / float and ==; this stub has only this
        /// product and no ==, so comparisons go through Equals, which is exact in both.
        /// </summary>
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
        {
            return vector.sqrMagnitude > maxLength * maxLength ? vector.normalized * maxLength : vector;
        }
    }

    /// <summary>
    /// There is no == here; Unity's == treats rotations whose dot product is near 1 as equal, while
    /// Equals, which Assert.Equal uses, is exact in both.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(u x v) + 2u x (u x v), with u the vector part of q.
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 uv = Cross(u, v);
            return v + uv * (2 * q.w) + Cross(u, uv) * 2;
        }

        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        /// <summary>
        /// Degrees about z, then x, then y, as Unity applies them.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        }

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float sin = (float)Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
        }

        /// <summary>
        /// Turns +z toward forward with y up: a yaw and a pitch, no roll.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            if (f.sqrMagnitude == 0)
            {
                return identity;
            }
            double toDegrees = 180 / Math.PI;
            return Euler((float)(-Math.Asin(f.y) * toDegrees), (float)(Math.Atan2(f.x, f.z) * toDegrees), 0);
        }

        static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

        static Quaternion Blend(Quaternion a, Quaternion b, float wa, float wb)
        {
            return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
        }

        static Quaternion Normalize(Quaternion q)
        {
            float length = (float)Math.Sqrt(Dot(q, q));
            return length < 1e-6f ? identity : Blend(q, q, 1 / length, 0);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            return Normalize(Blend(a, b, 1 - t, Dot(a, b) < 0 ? -t : t));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float dot = Dot(a, b);
            float sign = dot < 0 ? -1 : 1;
            dot *= sign;
            if (dot > 0.9995f)
            {
                return Lerp(a, b, t);
            }
            double angle = Math.Acos(dot);
            double sin = Math.Sin(angle);
            return Normalize(Blend(a, b, (float)(Math.Sin((1 - t) * angle) / sin), sign * (float)(Math.Sin(t * angle) / sin)));
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }
}
