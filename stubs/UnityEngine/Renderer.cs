// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    /// <summary>
    /// Nothing is drawn: a renderer keeps its state and the bounds of a unit square on its transform.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public int sortingOrder;

        public virtual Bounds bounds
        {
            get { return Bounds.OfRectangle(transform, new Vector2(1, 1), new Vector2(0, 0)); }
        }
    }
}
