// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    /// <summary>
    /// Waits on scaled time, so nothing waits out while timeScale is 0.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
