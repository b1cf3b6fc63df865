// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public virtual Bounds bounds
        {
            get { return Bounds.OfRectangle(transform, new Vector2(1, 1), new Vector2(0, 0)); }
        }
    }
}
