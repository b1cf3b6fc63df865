// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;

        /// <summary>
        /// Unlike Unity, which throws once the object is destroyed, the name stays readable here.
        /// </summary>
        public virtual string name { get; set; }

        /// <summary>
        /// As in the engine, a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other == null ? destroyed : ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return id;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Host.Instantiate(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Find<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.Find<T>().ToArray();
        }
    }
}
