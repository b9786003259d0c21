// Stand-in for Unity's UI (Image, Button, UnityEvent, EventSystem) and TextMeshPro's text
// component: plain data with the members the game's scripts and their host use.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UnityEngine.Events
{
    /// <summary>
    /// Calls kept as Unity serializes them (target, method name, optional argument), so that a
    /// cloned button calls the clone's components.
    /// </summary>
    [Serializable]
    public class UnityEvent
    {
        [Serializable]
        public class PersistentCall
        {
            public Object Target;
            public string MethodName;
            public object Argument;
        }

        public List<PersistentCall> Calls = new List<PersistentCall>();

        /// <summary>
        /// Stand-in member: the host wires a call, as the inspector does.
        /// </summary>
        public void AddCall(Object i_Target, string i_MethodName, object i_Argument = null)
        {
            Calls.Add(new PersistentCall { Target = i_Target, MethodName = i_MethodName, Argument = i_Argument });
        }

        public void Invoke()
        {
            foreach (PersistentCall call in Calls.ToArray())
            {
                MethodInfo method = call.Target.GetType().GetMethod(call.MethodName);
                Host.Invoke(method, call.Target, method.GetParameters().Length == 0 ? null : new[] { call.Argument });
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>
        /// Sizes the RectTransform to the sprite's pixels.
        /// </summary>
        public void SetNativeSize()
        {
            if (sprite != null && transform is RectTransform rectTransform)
            {
                rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
            }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Nothing places it: it keeps the namespace that a script's using names.
    /// </summary>
    public class EventSystem : Behaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }
}
