// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
    }
}
