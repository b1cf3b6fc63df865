// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public AnimatorStateInfo(float length)
        {
            this.length = length;
        }

        public float length { get; private set; }
    }
}
