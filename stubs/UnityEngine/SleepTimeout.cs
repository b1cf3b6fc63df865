// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
