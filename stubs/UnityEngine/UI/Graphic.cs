// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine.UI
{
    /// <summary>
    /// Nothing is drawn: a graphic keeps its colour and whether it is shown.
    /// </summary>
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }
}
