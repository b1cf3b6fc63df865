// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        internal static bool down;
        internal static bool up;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }
    }
}
