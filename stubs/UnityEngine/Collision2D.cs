// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    /// <summary>
    /// Only named by a message signature; the stand-in has no physics collisions, only triggers.
    /// </summary>
    public class Collision2D
    {
    }
}
