// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// No browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }

        /// <summary>
        /// Ends the host's run: Host.QuitRequested turns true.
        /// </summary>
        public static void Quit()
        {
            Host.QuitRequested = true;
        }
    }
}
