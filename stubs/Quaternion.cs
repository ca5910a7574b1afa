// Stand-in for the engine's Quaternion: degrees, left-handed, +z forward, Euler angles applied
// Z then X then Y; System.Numerics does the algebra.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        static Numerics.Quaternion ToNumerics(Quaternion q)
        {
            return new Numerics.Quaternion(q.x, q.y, q.z, q.w);
        }

        static Quaternion FromNumerics(Numerics.Quaternion q)
        {
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }

        static Quaternion AxisAngle(float ax, float ay, float az, float degrees)
        {
            return FromNumerics(Numerics.Quaternion.CreateFromAxisAngle(new Numerics.Vector3(ax, ay, az), degrees * (float)Math.PI / 180));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return FromNumerics(ToNumerics(a) * ToNumerics(b));
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Numerics.Vector3 rotated = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), ToNumerics(rotation));
            return new Vector3(rotated.X, rotated.Y, rotated.Z);
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return AxisAngle(0, 1, 0, y) * AxisAngle(1, 0, 0, x) * AxisAngle(0, 0, 1, z);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        /// <summary>
        /// The Euler angles (each in [0, 360)) that Euler turns back into this rotation.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2 * (y * z - w * x);
                double m02 = 2 * (x * z + w * y);
                double m22 = 1 - 2 * (x * x + y * y);
                double m10 = 2 * (x * y + w * z);
                double m11 = 1 - 2 * (x * x + z * z);
                double ex = Math.Asin(Math.Clamp(-m12, -1, 1));
                double ey = Math.Atan2(m02, m22);
                double ez = Math.Atan2(m10, m11);
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians)
        {
            float degrees = (float)(radians * 180 / Math.PI);
            return degrees < 0 ? degrees + 360 : degrees;
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return FromNumerics(Numerics.Quaternion.Inverse(ToNumerics(rotation)));
        }

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Numerics.Vector3 f = Numerics.Vector3.Normalize(new Numerics.Vector3(forward.x, forward.y, forward.z));
            Numerics.Vector3 r = Numerics.Vector3.Cross(new Numerics.Vector3(upwards.x, upwards.y, upwards.z), f);
            if (forward.magnitude < 1e-5f || r.Length() < 1e-5f)
            {
                return identity;
            }
            r = Numerics.Vector3.Normalize(r);
            Numerics.Vector3 u = Numerics.Vector3.Cross(f, r);
            Numerics.Matrix4x4 basis = new Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return FromNumerics(Numerics.Quaternion.Normalize(Numerics.Quaternion.CreateFromRotationMatrix(basis)));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return FromNumerics(Numerics.Quaternion.Lerp(ToNumerics(a), ToNumerics(b), Mathf.Clamp01(t)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return FromNumerics(Numerics.Quaternion.Slerp(ToNumerics(a), ToNumerics(b), Mathf.Clamp01(t)));
        }
    }
}
