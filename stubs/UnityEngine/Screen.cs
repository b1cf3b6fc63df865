// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    public static class Screen
    {
        public static int sleepTimeout;
    }
}
