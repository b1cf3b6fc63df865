// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;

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

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        /// <summary>
        /// The rotation whose z axis looks along forward and whose y axis leans toward upwards.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 az = forward.normalized;
            Vector3 ax = Vector3.Cross(upwards, az).normalized;
            if (ax.magnitude < 0.5f)
            {
                return identity;
            }
            Vector3 ay = Vector3.Cross(az, ax);
            float trace = ax.x + ay.y + az.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((ay.z - az.y) / s, (az.x - ax.z) / s, (ax.y - ay.x) / s, s / 4);
            }
            if (ax.x > ay.y && ax.x > az.z)
            {
                float s = (float)Math.Sqrt(1 + ax.x - ay.y - az.z) * 2;
                return new Quaternion(s / 4, (ay.x + ax.y) / s, (az.x + ax.z) / s, (ay.z - az.y) / s);
            }
            if (ay.y > az.z)
            {
                float s = (float)Math.Sqrt(1 + ay.y - ax.x - az.z) * 2;
                return new Quaternion((ay.x + ax.y) / s, s / 4, (az.y + ay.z) / s, (az.x - ax.z) / s);
            }
            float t = (float)Math.Sqrt(1 + az.z - ax.x - ay.y) * 2;
            return new Quaternion((az.x + ax.z) / t, (az.y + ay.z) / t, t / 4, (ax.y - ay.x) / t);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            return 2 * Vector3.Dot(u, v) * u + (q.w * q.w - Vector3.Dot(u, u)) * v + 2 * q.w * Vector3.Cross(u, v);
        }
    }
}
