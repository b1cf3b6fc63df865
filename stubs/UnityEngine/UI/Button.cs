// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Host.Click runs the listeners while the button is active, enabled and interactable.
    /// </summary>
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            internal void Invoke()
            {
                listeners.ForEach(l => l());
            }
        }
    }
}
