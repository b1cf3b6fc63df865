// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// One screen unit is one world unit.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Host.Find<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, transform.position.z + position.z);
        }
    }
}
