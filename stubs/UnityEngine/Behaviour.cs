// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
