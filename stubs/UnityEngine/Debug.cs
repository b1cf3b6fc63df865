// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
