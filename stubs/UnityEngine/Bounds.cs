// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min
        {
            get { return center - size / 2; }
        }

        public Vector3 max
        {
            get { return center + size / 2; }
        }

        public bool Contains(Vector3 point)
        {
            Vector3 a = min;
            Vector3 b = max;
            return point.x >= a.x && point.x <= b.x && point.y >= a.y && point.y <= b.y && point.z >= a.z && point.z <= b.z;
        }

        /// <summary>
        /// The box that encloses a flat rectangle of the given size and offset on a transform, rotated
        /// and scaled with it.
        /// </summary>
        internal static Bounds OfRectangle(Transform transform, Vector2 size, Vector2 offset)
        {
            Vector3 scale = transform.lossyScale;
            Quaternion rotation = transform.rotation;
            Vector3 center = transform.position + rotation * new Vector3(offset.x * scale.x, offset.y * scale.y);
            Vector3 ax = rotation * new Vector3(size.x * scale.x, 0);
            Vector3 ay = rotation * new Vector3(0, size.y * scale.y);
            return new Bounds(center, new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x), Math.Abs(ax.y) + Math.Abs(ay.y), Math.Abs(ax.z) + Math.Abs(ay.z)));
        }
    }
}
