// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only the members that the game's scripts, the SDK
// stand-in and the host call. The messages, cloning and frame loop behind them live in Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextInstanceId = 0;
        private readonly int m_InstanceId = ++s_NextInstanceId;
        private string m_Name = "";
        internal bool m_IsDestroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public int GetInstanceID()
        {
            return m_InstanceId;
        }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object i_Left, Object i_Right)
        {
            bool leftNull = ReferenceEquals(i_Left, null) || i_Left.m_IsDestroyed;
            bool rightNull = ReferenceEquals(i_Right, null) || i_Right.m_IsDestroyed;
            return leftNull || rightNull ? leftNull && rightNull : ReferenceEquals(i_Left, i_Right);
        }

        public static bool operator !=(Object i_Left, Object i_Right)
        {
            return !(i_Left == i_Right);
        }

        public override bool Equals(object i_Other)
        {
            return i_Other is Object other ? this == other : i_Other == null && m_IsDestroyed;
        }

        public override int GetHashCode()
        {
            return m_InstanceId;
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", name, GetType().FullName);
        }

        public static T Instantiate<T>(T i_Original, Transform i_Parent) where T : Object
        {
            return (T)Host.Clone(i_Original, i_Parent, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T i_Original, Vector3 i_Position, Quaternion i_Rotation) where T : Object
        {
            return (T)Host.Clone(i_Original, null, true, i_Position, i_Rotation);
        }

        public static T Instantiate<T>(T i_Original, Vector3 i_Position, Quaternion i_Rotation, Transform i_Parent) where T : Object
        {
            return (T)Host.Clone(i_Original, i_Parent, true, i_Position, i_Rotation);
        }

        /// <summary>
        /// Destroys a GameObject at once (Unity waits for the frame's end); no script destroys a
        /// lone component.
        /// </summary>
        public static void Destroy(Object i_Object)
        {
            if (i_Object is GameObject gameObject)
            {
                Host.Destroy(gameObject, true);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component component in Host.ActiveComponents())
            {
                if (component is T typed)
                {
                    return typed;
                }
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Component component in Host.ActiveComponents())
            {
                if (component is T typed)
                {
                    found.Add(typed);
                }
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;

        public string tag = "Untagged";
        public int layer;

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && !m_IsDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// A RectTransform among the component types becomes the object's transform.
        /// </summary>
        public GameObject(string i_Name, params Type[] i_Components)
        {
            name = i_Name;
            bool isRect = Array.IndexOf(i_Components, typeof(RectTransform)) >= 0;
            transform = (Transform)attach(isRect ? typeof(RectTransform) : typeof(Transform));
            Host.s_Objects.Add(this);
            foreach (Type type in i_Components)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        internal Component attach(Type i_Type)
        {
            Component component = (Component)Activator.CreateInstance(i_Type, true);
            component.m_GameObject = this;
            m_Components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// On an active object the new behaviour is awakened and enabled at once.
        /// </summary>
        public Component AddComponent(Type i_Type)
        {
            Component component = attach(i_Type);
            Host.FillSerialized(component);
            Host.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T typed)
                {
                    return typed;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>(bool i_IncludeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(i_IncludeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool i_IncludeInactive = false)
        {
            List<T> found = new List<T>();
            collect(this, i_IncludeInactive, found);
            return found.ToArray();
        }

        private static void collect<T>(GameObject i_Object, bool i_IncludeInactive, List<T> i_Found)
        {
            if (!i_IncludeInactive && !i_Object.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in i_Object.m_Components)
            {
                if (component is T typed)
                {
                    i_Found.Add(typed);
                }
            }
            foreach (Transform child in i_Object.transform.m_Children)
            {
                collect(child.gameObject, i_IncludeInactive, i_Found);
            }
        }

        public void SetActive(bool i_Value)
        {
            if (m_ActiveSelf != i_Value)
            {
                m_ActiveSelf = i_Value;
                Host.Refresh(this);
            }
        }

        public static GameObject Find(string i_Name)
        {
            foreach (GameObject gameObject in Host.s_Objects.ToArray())
            {
                if (gameObject.name == i_Name && gameObject.activeInHierarchy)
                {
                    return gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name, whatever its access, on every script of the object.
        /// </summary>
        public void SendMessage(string i_MethodName, object i_Value)
        {
            foreach (Component component in m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Host.Call(behaviour, i_MethodName, i_Value);
                }
            }
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } }

        public bool CompareTag(string i_Tag)
        {
            return tag == i_Tag;
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool i_IncludeInactive = false)
        {
            return m_GameObject.GetComponentInChildren<T>(i_IncludeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool i_IncludeInactive = false)
        {
            return m_GameObject.GetComponentsInChildren<T>(i_IncludeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform current = transform; current != null; current = current.parent)
            {
                // Unlike Unity, whose GetComponentInParent skips inactive GameObjects by default,
                // this stub checks each parent whatever its active state.
                T found = current.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                Host.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private sealed class Routine
        {
            public IEnumerator Body;
            public double WakeTime;
            public int WakeFrame;
        }

        internal bool m_IsAwake;
        internal bool m_IsEnabledState;
        internal bool m_IsStarted;
        private readonly List<Routine> m_Routines = new List<Routine>();

        /// <summary>
        /// Runs the coroutine at once up to its first yield, as Unity does.
        /// </summary>
        public void StartCoroutine(IEnumerator i_Routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogErrorFormat("Coroutine couldn't be started because the game object '{0}' is inactive!", name);
                return;
            }
            Routine routine = new Routine { Body = i_Routine };
            m_Routines.Add(routine);
            resume(routine);
        }

        public void StopCoroutine(IEnumerator i_Routine)
        {
            m_Routines.RemoveAll(x => x.Body == i_Routine);
        }

        internal void stopAllRoutines()
        {
            m_Routines.Clear();
        }

        private void resume(Routine i_Routine)
        {
            if (!i_Routine.Body.MoveNext())
            {
                m_Routines.Remove(i_Routine);
                return;
            }
            // yield null waits for the next frame, WaitForSeconds for that much game time.
            WaitForSeconds wait = i_Routine.Body.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, such as a nested IEnumerator, is
            // handled here like null and waits one frame, while Unity would run a nested
            // IEnumerator to its end before resuming.
            i_Routine.WakeFrame = Time.frameCount + 1;
            i_Routine.WakeTime = Time.s_Time + (wait != null ? wait.m_Seconds : 0) - 1e-5;
        }

        internal void resumeDueRoutines()
        {
            foreach (Routine routine in m_Routines.ToArray())
            {
                if (m_Routines.Contains(routine) && routine.WakeFrame <= Time.frameCount && routine.WakeTime <= Time.s_Time)
                {
                    resume(routine);
                }
            }
        }
    }

    /// <summary>
    /// The stand-in keeps no rotation or scale in the hierarchy: a child's position is its
    /// parent's position plus its localPosition, and rotation is the object's own.
    /// </summary>
    public class Transform : Component
    {
        [SerializeField]
        private Vector3 m_LocalPosition;
        [SerializeField]
        private Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField]
        private Vector3 m_LocalScale = Vector3.one;

        private Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Quaternion rotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Transform parent { get { return m_Parent; } }
        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int i_Index)
        {
            return m_Children[i_Index];
        }

        /// <summary>
        /// Keeps the world position, and sends the activation messages the move brings about.
        /// </summary>
        public void SetParent(Transform i_Parent)
        {
            Vector3 worldPosition = position;
            link(i_Parent);
            position = worldPosition;
            Host.Refresh(gameObject);
        }

        internal void link(Transform i_Parent)
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = i_Parent;
            if (i_Parent != null)
            {
                i_Parent.m_Children.Add(this);
            }
        }

        /// <summary>
        /// The scripts only rotate in world space.
        /// </summary>
        public void Rotate(Vector3 i_Eulers, Space i_RelativeTo)
        {
            m_LocalRotation = Quaternion.Euler(i_Eulers) * m_LocalRotation;
        }
    }

    /// <summary>
    /// anchoredPosition is the x and y of localPosition; rect is sized by sizeDelta.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchorMin;
        public Vector2 anchorMax;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect { get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; } }
    }
}
