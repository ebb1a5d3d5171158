// Stand-in for the Unity engine (Unity is the host of src/ and is not here): UI components and events.
// Nothing is drawn: a Graphic keeps the alpha that CrossFadeAlpha gives it over time.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        float from = 1, to = 1, duration;
        double start;

        // What CrossFadeAlpha has made of the alpha by now (host side).
        public float alpha { get { return duration <= 0 ? to : from + (to - from) * Mathf.Clamp((float)((Host.time - start) / duration), 0, 1); } }

        /// <summary>
        /// ignoreTimeScale is unused, so the fade always follows the host clock.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            from = this.alpha;
            to = alpha;
            this.duration = duration;
            start = Host.time;
        }
    }

    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public float fillAmount = 1; }
    public class RawImage : Graphic { public Texture texture; }
    public class Slider : MonoBehaviour { public float value; }
    public class Button : MonoBehaviour { public UnityEvent onClick = new UnityEvent(); }
}
