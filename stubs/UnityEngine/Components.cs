// Stand-in of the Unity engine (not Unity itself): the components that src/ reads and sets, kept
// as plain values for the host to show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, int> Values = new Dictionary<string, int>();
        // Each value as it was set, for the host to show; the host clears it.
        public readonly List<string> Changes = new List<string>();

        public void SetInteger(string name, int value)
        {
            Values[name] = value;
            Changes.Add(name + "=" + value);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1f;
    }
}
