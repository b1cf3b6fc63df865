// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    /// <summary>
    /// Nothing is drawn: a renderer keeps its state and the bounds of a unit square on its transform,
    /// empty while its object is inactive in the hierarchy.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public int sortingOrder;

        public Bounds bounds
        {
            get { return gameObject.activeInHierarchy ? Bounds.OfRectangle(transform, Size, new Vector2(0, 0)) : new Bounds(Vector3.zero, Vector3.zero); }
        }

        internal virtual Vector2 Size
        {
            get { return new Vector2(1, 1); }
        }
    }
}
