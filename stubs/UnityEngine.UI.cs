// Stand-in for Unity's UI (UnityEngine.UI): the fields that the game's scripts use.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Button : Behaviour { }
}
