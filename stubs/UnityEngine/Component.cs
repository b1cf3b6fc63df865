// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return go.GetComponentInParent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return go.GetComponentInChildren<T>();
        }

        /// <summary>
        /// No matching method means nothing happens here; Unity by default logs a no-receiver
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            go.SendMessage(methodName, value);
        }
    }
}
