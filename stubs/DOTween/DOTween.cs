// Replacement for the DOTween tweening library (namespace DG.Tweening), written from the game's
// calls: a tween moves its target's value from where it is when it starts (after its delay) to
// its end value over its duration, along its ease, frame by frame through an updater object of
// its own in the engine's loop. Only the members the game's scripts call are here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public class Tween
    {
        internal UnityEngine.Object m_Target;
        internal float m_Delay;
        internal Ease m_Ease;
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal bool m_IsRelative;
        internal bool m_AutoKill = true;
        internal TweenCallback m_OnComplete;
        private float m_Elapsed;
        private bool m_IsOver;

        public void Kill()
        {
            m_IsOver = true;
            DOTween.s_Tweens.Remove(this);
        }

        /// <summary>
        /// Advances by a frame's time and tells whether the tween is over. A tween whose target
        /// was destroyed stops; a finished one that is not auto-killed stays killable.
        /// </summary>
        internal bool step(float i_Seconds)
        {
            if (m_IsOver)
            {
                return true;
            }
            if (!ReferenceEquals(m_Target, null) && m_Target == null)
            {
                Kill();
                return true;
            }
            m_Elapsed += i_Seconds;
            if (m_Elapsed < m_Delay || !advance(m_Elapsed - m_Delay))
            {
                return false;
            }
            m_IsOver = true;
            if (m_OnComplete != null)
            {
                m_OnComplete();
            }
            if (m_AutoKill)
            {
                Kill();
            }
            return true;
        }

        internal virtual bool advance(float i_Time)
        {
            return true;
        }
    }

    public class Tweener : Tween
    {
        private readonly float m_Duration;
        private readonly Func<bool, Action<float>> m_Begin;
        private Action<float> m_Apply;

        /// <summary>
        /// i_Begin reads the start value when the tween starts and returns the setter for a
        /// position from 0 (start) to 1 (end).
        /// </summary>
        internal Tweener(float i_Duration, Func<bool, Action<float>> i_Begin)
        {
            m_Duration = i_Duration;
            m_Begin = i_Begin;
        }

        internal override bool advance(float i_Time)
        {
            if (m_Apply == null)
            {
                m_Apply = m_Begin(m_IsRelative);
            }
            float cycles = m_Duration > 0 ? i_Time / m_Duration : float.MaxValue;
            bool isDone = m_Loops >= 0 && cycles >= m_Loops;
            int loop = isDone ? m_Loops - 1 : (int)cycles;
            float position = isDone ? 1 : cycles - loop;
            if (m_LoopType == LoopType.Yoyo && loop % 2 == 1)
            {
                position = 1 - position;
            }
            m_Apply(m_Ease == Ease.OutQuad ? position * (2 - position) : position);
            return isDone;
        }
    }

    /// <summary>
    /// Plays its tweens one after another, and its callbacks in their turn.
    /// </summary>
    public class Sequence : Tween
    {
        private readonly List<object> m_Items = new List<object>();
        private int m_Index;
        private float m_TimeUsed;

        public Sequence Append(Tween i_Tween)
        {
            DOTween.s_Tweens.Remove(i_Tween);
            m_Items.Add(i_Tween);
            return this;
        }

        public Sequence AppendCallback(TweenCallback i_Callback)
        {
            m_Items.Add(i_Callback);
            return this;
        }

        internal override bool advance(float i_Time)
        {
            float seconds = i_Time - m_TimeUsed;
            m_TimeUsed = i_Time;
            for (; m_Index < m_Items.Count; m_Index++, seconds = 0)
            {
                if (m_Items[m_Index] is TweenCallback callback)
                {
                    callback();
                }
                else if (!((Tween)m_Items[m_Index]).step(seconds))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> s_Tweens = new List<Tween>();
        private static DOTweenUpdater s_Updater;

        public static Sequence Sequence()
        {
            return add(new Sequence(), null);
        }

        internal static T add<T>(T i_Tween, UnityEngine.Object i_Target) where T : Tween
        {
            if (s_Updater == null)
            {
                s_Updater = new GameObject("[DOTween]").AddComponent<DOTweenUpdater>();
            }
            i_Tween.m_Target = i_Target;
            s_Tweens.Add(i_Tween);
            return i_Tween;
        }
    }

    internal class DOTweenUpdater : MonoBehaviour
    {
        private void Update()
        {
            foreach (Tween tween in DOTween.s_Tweens.ToArray())
            {
                tween.step(Time.deltaTime);
            }
        }

        private void OnDestroy()
        {
            DOTween.s_Tweens.Clear();
        }
    }

    /// <summary>
    /// Each setting returns the tween it was called on, typed as it was.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T i_Tween, float i_Delay) where T : Tween
        {
            i_Tween.m_Delay = i_Delay;
            return i_Tween;
        }

        public static T SetEase<T>(this T i_Tween, Ease i_Ease) where T : Tween
        {
            i_Tween.m_Ease = i_Ease;
            return i_Tween;
        }

        public static T SetAutoKill<T>(this T i_Tween, bool i_AutoKill) where T : Tween
        {
            i_Tween.m_AutoKill = i_AutoKill;
            return i_Tween;
        }

        /// <summary>
        /// -1 loops for ever; Yoyo goes back and forth.
        /// </summary>
        public static T SetLoops<T>(this T i_Tween, int i_Loops, LoopType i_LoopType) where T : Tween
        {
            i_Tween.m_Loops = i_Loops;
            i_Tween.m_LoopType = i_LoopType;
            return i_Tween;
        }

        /// <summary>
        /// The end becomes the start plus the value.
        /// </summary>
        public static T SetRelative<T>(this T i_Tween) where T : Tween
        {
            i_Tween.m_IsRelative = true;
            return i_Tween;
        }

        /// <summary>
        /// Unscaled time is game time here: the engine stand-in has no time scale.
        /// </summary>
        public static T SetUpdate<T>(this T i_Tween, bool i_IsIndependentUpdate) where T : Tween
        {
            return i_Tween;
        }

        public static T OnComplete<T>(this T i_Tween, TweenCallback i_Action) where T : Tween
        {
            i_Tween.m_OnComplete = i_Action;
            return i_Tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform i_Transform, float i_End, float i_Duration)
        {
            return vector(i_Transform, () => i_Transform.localScale, x => i_Transform.localScale = x, new Vector3(i_End, i_End, i_End), i_Duration);
        }

        public static Tweener DOScaleY(this Transform i_Transform, float i_End, float i_Duration)
        {
            return number(i_Transform, () => i_Transform.localScale.y, x => i_Transform.localScale = new Vector3(i_Transform.localScale.x, x, i_Transform.localScale.z), i_End, i_Duration);
        }

        public static Tweener DOMove(this Transform i_Transform, Vector3 i_End, float i_Duration)
        {
            return vector(i_Transform, () => i_Transform.position, x => i_Transform.position = x, i_End, i_Duration);
        }

        public static Tweener DOMoveX(this Transform i_Transform, float i_End, float i_Duration)
        {
            return number(i_Transform, () => i_Transform.position.x, x => i_Transform.position = new Vector3(x, i_Transform.position.y, i_Transform.position.z), i_End, i_Duration);
        }

        public static Tweener DOLocalMove(this Transform i_Transform, Vector3 i_End, float i_Duration)
        {
            return vector(i_Transform, () => i_Transform.localPosition, x => i_Transform.localPosition = x, i_End, i_Duration);
        }

        public static Tweener DOLocalMoveY(this Transform i_Transform, float i_End, float i_Duration)
        {
            return number(i_Transform, () => i_Transform.localPosition.y, x => i_Transform.localPosition = new Vector3(i_Transform.localPosition.x, x, i_Transform.localPosition.z), i_End, i_Duration);
        }

        public static Tweener DOAnchorPos(this RectTransform i_Transform, Vector2 i_End, float i_Duration)
        {
            return vector(i_Transform, () => i_Transform.anchoredPosition, x => i_Transform.anchoredPosition = x, i_End, i_Duration);
        }

        public static Tweener DOFade(this Image i_Image, float i_End, float i_Duration)
        {
            return number(i_Image, () => i_Image.color.a, x => i_Image.color = new Color(i_Image.color.r, i_Image.color.g, i_Image.color.b, x), i_End, i_Duration);
        }

        public static Tweener DOFade(this SpriteRenderer i_Renderer, float i_End, float i_Duration)
        {
            return number(i_Renderer, () => i_Renderer.color.a, x => i_Renderer.color = new Color(i_Renderer.color.r, i_Renderer.color.g, i_Renderer.color.b, x), i_End, i_Duration);
        }

        /// <summary>
        /// Kills the tweens of this target.
        /// </summary>
        public static void DOKill(this Component i_Target)
        {
            foreach (Tween tween in DOTween.s_Tweens.ToArray())
            {
                if (ReferenceEquals(tween.m_Target, i_Target))
                {
                    tween.Kill();
                }
            }
        }

        /// <summary>
        /// A single value tweens as the x of a vector.
        /// </summary>
        private static Tweener number(UnityEngine.Object i_Target, Func<float> i_Get, Action<float> i_Set, float i_End, float i_Duration)
        {
            return vector(i_Target, () => new Vector3(i_Get(), 0, 0), x => i_Set(x.x), new Vector3(i_End, 0, 0), i_Duration);
        }

        private static Tweener vector(UnityEngine.Object i_Target, Func<Vector3> i_Get, Action<Vector3> i_Set, Vector3 i_End, float i_Duration)
        {
            return DOTween.add(new Tweener(i_Duration, isRelative =>
            {
                Vector3 from = i_Get();
                Vector3 to = isRelative ? from + i_End : i_End;
                return k => i_Set(from + (to - from) * k);
            }), i_Target);
        }
    }
}
