// Stand-in for Unity's value types and static services (vectors, quaternion, colour, Mathf,
// Random, Time, Screen, Input, Application, Debug, PlayerPrefs, Resources, LayerMask, Physics2D)
// and its inspector attributes: only the members the game's scripts and their host use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float i_X, float i_Y)
        {
            x = i_X;
            y = i_Y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(SqrMagnitude()); } }

        public float SqrMagnitude()
        {
            return x * x + y * y;
        }

        public static Vector2 operator +(Vector2 i_Left, Vector2 i_Right) { return new Vector2(i_Left.x + i_Right.x, i_Left.y + i_Right.y); }
        public static Vector2 operator *(Vector2 i_Vector, float i_Scale) { return new Vector2(i_Vector.x * i_Scale, i_Vector.y * i_Scale); }
        public static Vector2 operator /(Vector2 i_Vector, float i_Scale) { return new Vector2(i_Vector.x / i_Scale, i_Vector.y / i_Scale); }
        public static implicit operator Vector3(Vector2 i_Vector) { return new Vector3(i_Vector.x, i_Vector.y, 0); }
        public static implicit operator Vector2(Vector3 i_Vector) { return new Vector2(i_Vector.x, i_Vector.y); }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float i_X, float i_Y, float i_Z = 0)
        {
            x = i_X;
            y = i_Y;
            z = i_Z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 i_Left, Vector3 i_Right) { return new Vector3(i_Left.x + i_Right.x, i_Left.y + i_Right.y, i_Left.z + i_Right.z); }
        public static Vector3 operator -(Vector3 i_Left, Vector3 i_Right) { return new Vector3(i_Left.x - i_Right.x, i_Left.y - i_Right.y, i_Left.z - i_Right.z); }
        public static Vector3 operator *(Vector3 i_Vector, float i_Scale) { return new Vector3(i_Vector.x * i_Scale, i_Vector.y * i_Scale, i_Vector.z * i_Scale); }
        public static Vector3 operator *(float i_Scale, Vector3 i_Vector) { return i_Vector * i_Scale; }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// Euler angles in Unity's order: z first, then x, then y.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float i_X, float i_Y, float i_Z, float i_W)
        {
            x = i_X;
            y = i_Y;
            z = i_Z;
            w = i_W;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion Euler(Vector3 i_Euler)
        {
            return Euler(i_Euler.x, i_Euler.y, i_Euler.z);
        }

        public static Quaternion Euler(float i_X, float i_Y, float i_Z)
        {
            double k = Math.PI / 360;
            Quaternion rotationX = new Quaternion((float)Math.Sin(i_X * k), 0, 0, (float)Math.Cos(i_X * k));
            Quaternion rotationY = new Quaternion(0, (float)Math.Sin(i_Y * k), 0, (float)Math.Cos(i_Y * k));
            Quaternion rotationZ = new Quaternion(0, 0, (float)Math.Sin(i_Z * k), (float)Math.Cos(i_Z * k));
            return rotationY * rotationX * rotationZ;
        }

        /// <summary>
        /// Each angle in 0..360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double angleX = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
                double angleY = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double angleZ = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(degrees(angleX), degrees(angleY), degrees(angleZ));
            }
        }

        private static float degrees(double i_Radians)
        {
            return (float)((i_Radians * 180 / Math.PI % 360 + 360) % 360);
        }

        public static Quaternion operator *(Quaternion i_Left, Quaternion i_Right)
        {
            return new Quaternion(
                i_Left.w * i_Right.x + i_Left.x * i_Right.w + i_Left.y * i_Right.z - i_Left.z * i_Right.y,
                i_Left.w * i_Right.y - i_Left.x * i_Right.z + i_Left.y * i_Right.w + i_Left.z * i_Right.x,
                i_Left.w * i_Right.z + i_Left.x * i_Right.y - i_Left.y * i_Right.x + i_Left.z * i_Right.w,
                i_Left.w * i_Right.w - i_Left.x * i_Right.x - i_Left.y * i_Right.y - i_Left.z * i_Right.z);
        }

        public static Vector3 operator *(Quaternion i_Rotation, Vector3 i_Vector)
        {
            Vector3 axis = new Vector3(i_Rotation.x, i_Rotation.y, i_Rotation.z);
            Vector3 twice = cross(axis, i_Vector) * 2;
            return i_Vector + twice * i_Rotation.w + cross(axis, twice);
        }

        private static Vector3 cross(Vector3 i_Left, Vector3 i_Right)
        {
            return new Vector3(i_Left.y * i_Right.z - i_Left.z * i_Right.y, i_Left.z * i_Right.x - i_Left.x * i_Right.z, i_Left.x * i_Right.y - i_Left.y * i_Right.x);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float i_R, float i_G, float i_B, float i_A = 1)
        {
            r = i_R;
            g = i_G;
            b = i_B;
            a = i_A;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1); } }
    }

    /// <summary>
    /// Only its size is read.
    /// </summary>
    public struct Rect
    {
        public float width;
        public float height;
    }

    public enum Space
    {
        World
    }

    public static class Mathf
    {
        public static float Abs(float i_Value) { return Math.Abs(i_Value); }
        public static float Sign(float i_Value) { return i_Value >= 0 ? 1 : -1; }

        public static float Lerp(float i_From, float i_To, float i_T)
        {
            return i_From + (i_To - i_From) * Math.Clamp(i_T, 0, 1);
        }
    }

    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        public static float Range(float i_Min, float i_Max)
        {
            // Unity's float Range includes the maximum, but NextDouble stays below 1, so this stub
            // never returns the maximum itself.
            return i_Min + (float)s_Random.NextDouble() * (i_Max - i_Min);
        }

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int i_Min, int i_Max)
        {
            return i_Max > i_Min ? s_Random.Next(i_Min, i_Max) : i_Min;
        }
    }

    public static class Time
    {
        internal static double s_Time;

        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// The device's screen, a 1080 x 1920 portrait that a test may turn, and its finger, which
    /// the host sets at a tap.
    /// </summary>
    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }
    }

    public static class Debug
    {
        public static void Log(object i_Message)
        {
            Console.WriteLine(i_Message);
        }

        public static void LogErrorFormat(string i_Format, params object[] i_Arguments)
        {
            // Unity records this as an error, but the stub writes it to standard output just like
            // Debug.Log does.
            Console.WriteLine(i_Format, i_Arguments);
        }
    }

    /// <summary>
    /// Kept in the file PlayerPrefs.txt in the working folder, one key=value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string k_FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> s_Values;

        private static Dictionary<string, int> values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, int>();
                    if (File.Exists(k_FileName))
                    {
                        foreach (string line in File.ReadAllLines(k_FileName))
                        {
                            int split = line.LastIndexOf('=');
                            s_Values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                        }
                    }
                }
                return s_Values;
            }
        }

        public static int GetInt(string i_Key, int i_DefaultValue)
        {
            return values.TryGetValue(i_Key, out int value) ? value : i_DefaultValue;
        }

        public static void SetInt(string i_Key, int i_Value)
        {
            values[i_Key] = i_Value;
            // Unity keeps changes in memory until PlayerPrefs.Save or quit, whereas this stub
            // rewrites the whole file on every SetInt.
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(k_FileName, lines);
        }

        public static void DeleteAll()
        {
            s_Values = new Dictionary<string, int>();
            File.Delete(k_FileName);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();

        public static T Load<T>(string i_Path) where T : Object
        {
            return s_Assets.TryGetValue(i_Path, out Object asset) ? asset as T : null;
        }

        /// <summary>
        /// Stand-in member: the host registers what a Resources folder would hold.
        /// </summary>
        public static void Add(string i_Path, Object i_Asset)
        {
            s_Assets[i_Path] = i_Asset;
        }
    }

    public static class LayerMask
    {
        /// <summary>
        /// The layer names are fixed here rather than taken from project settings, and a name
        /// missing from this table gives -1, as an undefined layer does in Unity.
        /// </summary>
        private static readonly string[] s_Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ball" };

        public static int NameToLayer(string i_Name)
        {
            return i_Name == "" ? -1 : Array.IndexOf(s_Layers, i_Name);
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string i_Header)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string i_Tooltip)
        {
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type i_Type)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }
}
