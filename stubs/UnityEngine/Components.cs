// Stand-in for Unity's built-in components and assets (physics 2D, sprites, animator, particles,
// audio, camera, canvas, gizmos, scriptable objects): plain data with the members the game's
// scripts and their host use. AudioSource prints what it plays in place of a speaker.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public float gravityScale = 1;
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public PhysicsMaterial2D sharedMaterial;
        private Vector2 m_Force;

        public void AddForce(Vector2 i_Force)
        {
            m_Force += i_Force;
        }

        /// <summary>
        /// A dynamic body falls with the global gravity and the forces added since the last step.
        /// </summary>
        internal void step(float i_Seconds)
        {
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity += (Physics2D.gravity * gravityScale + m_Force / mass) * i_Seconds;
                transform.position += (Vector3)(velocity * i_Seconds);
            }
            m_Force = Vector2.zero;
        }
    }

    public class PhysicsMaterial2D : Object
    {
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>
    /// The other body of a collision.
    /// </summary>
    public class Collision2D
    {
        public Collision2D(Collider2D i_Collider)
        {
            collider = i_Collider;
        }

        public Collider2D collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Sprite : Object
    {
        public Rect rect;
        public float pixelsPerUnit = 100;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        private readonly System.Collections.Generic.Dictionary<string, bool> m_Bools = new System.Collections.Generic.Dictionary<string, bool>();

        /// <summary>
        /// The controller's parameters: here, the bools set so far.
        /// </summary>
        public AnimatorControllerParameter[] parameters
        {
            get { return m_Bools.Keys.Select(x => new AnimatorControllerParameter { name = x }).ToArray(); }
        }

        public bool GetBool(string i_Name)
        {
            return m_Bools.TryGetValue(i_Name, out bool value) && value;
        }

        public void SetBool(string i_Name, bool i_Value)
        {
            m_Bools[i_Name] = i_Value;
        }
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    public class ParticleSystem : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool mute;

        public void Play()
        {
            Console.WriteLine("[audio] {0}: {1}{2} at volume {3:F2}{4}", name, clip != null ? clip.name : "no clip", loop ? " (loop)" : "", volume, mute ? ", muted" : "");
        }

        public void PlayOneShot(AudioClip i_Clip, float i_VolumeScale)
        {
            Console.WriteLine("[audio] {0}: {1} at volume {2:F2}", name, i_Clip != null ? i_Clip.name : "no clip", volume * i_VolumeScale);
        }
    }

    /// <summary>
    /// An orthographic camera; its pixel size is the screen's.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (Component component in Host.ActiveComponents())
                {
                    if (component is Camera camera && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 i_Position)
        {
            float unitsPerPixel = orthographicSize * 2 / pixelHeight;
            Vector3 center = transform.position;
            return new Vector3(center.x + (i_Position.x - pixelWidth / 2f) * unitsPerPixel, center.y + (i_Position.y - pixelHeight / 2f) * unitsPerPixel, center.z + i_Position.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public bool overrideSorting;
    }

    /// <summary>
    /// Editor drawing: there is nothing to draw on here.
    /// </summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 i_Center, float i_Radius)
        {
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T created = new T();
            Host.FillSerialized(created);
            return created;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float i_Seconds)
        {
            m_Seconds = i_Seconds;
        }
    }
}
