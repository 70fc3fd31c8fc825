// Stand-in for the Unity engine's UI: texts, images and the slider. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        float current;

        public float minValue, maxValue = 1;
        public readonly SliderEvent onValueChanged = new SliderEvent();

        /// <summary>Kept within minValue..maxValue; a change calls the listeners.</summary>
        public float value
        {
            get => current;
            set
            {
                float next = Mathf.Clamp(value, minValue, maxValue);
                if (next == current) return;
                current = next;
                onValueChanged.Invoke(next);
            }
        }

        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call) => listeners.Add(call);

            public void Invoke(float value)
            {
                foreach (var call in listeners.ToArray()) call(value);
            }
        }
    }
}
