// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override Bounds bounds
        {
            get { return Bounds.OfRectangle(transform, size, offset); }
        }
    }
}
