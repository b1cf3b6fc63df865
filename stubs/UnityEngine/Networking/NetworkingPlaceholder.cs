// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine.Networking
{
    /// <summary>
    /// Two scripts import this namespace and call nothing in it; this type lets them import it.
    /// </summary>
    internal class NetworkingPlaceholder
    {
    }
}
