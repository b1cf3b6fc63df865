// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public bool flipX;
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Size
        {
            get { return size; }
        }
    }
}
