// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Nothing is animated: the animator keeps its parameters, and its current state lasts the clip
    /// length that the scene gives it.
    /// </summary>
    public class Animator : Behaviour
    {
        public float clipLength;
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(clipLength);
        }
    }
}
