// Stand-in for the game engine's UI components, not the engine itself: they hold what the screen
// would show, and a button's click runs its listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = string.Empty;
        public Color color = Color.black;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public Image image
        {
            get { return GetComponent<Image>(); }
        }

        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (Action call in listeners)
                {
                    call();
                }
            }
        }
    }
}
