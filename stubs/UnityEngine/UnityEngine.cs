// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the
// scripts in src/ call, and what the tests and example need to play the engine's part.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public enum Space { World, Self }

    public enum TouchPhase { Began, Moved }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
    }

    // Only the alpha that the scripts read and write.
    public struct Color
    {
        public float a;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        /// <summary>
        /// Here the size changes at once and the fullscreen argument is ignored, while Unity
        /// applies a resolution change at the end of the frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // max is left out, as in the engine.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        // This frame's touches, set by whoever plays the engine.
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
    }

    public class Shader
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public string name { get; private set; }

        /// <summary>
        /// In this stub any name gives a shader, made once and then reused, while Unity's
        /// Shader.Find gives null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!shaders.ContainsKey(name))
            {
                shaders[name] = new Shader { name = name };
            }
            return shaders[name];
        }
    }

    public class Material
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }

        public bool HasProperty(string name) => colors.ContainsKey(name);

        public Color GetColor(string name) => colors[name];

        public void SetColor(string name, Color color) { colors[name] = color; }
    }

    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The name is dropped here, while Unity uses it as the object's name.
        /// </summary>
        public GameObject(string name)
        {
            transform = new Transform { gameObject = this };
        }

        public Transform transform { get; private set; }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Calls the new component's Awake, as the engine does.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        // Calls the method of that name, private ones too, on each component that has it.
        public void SendMessage(string methodName)
        {
            // A message that no component receives is skipped silently here, while Unity's
            // SendMessage logs an error by default.
            foreach (Component component in components.ToList())
            {
                Call(component, methodName);
            }
        }

        private static void Call(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
            method?.Invoke(component, null);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Renderer : Component
    {
        /// <summary>
        /// The material is returned exactly as set, while Unity's getter first makes a copy of it
        /// for this renderer.
        /// </summary>
        public Material material { get; set; }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);

        public Vector3 up
        {
            get
            {
                Numerics.Vector3 up = Numerics.Vector3.Transform(Numerics.Vector3.UnitY, ToNumerics(rotation));
                return new Vector3(up.X, up.Y, up.Z);
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        // Degrees, turned about z, then x, then y; Self turns in the object's own axes, World in the world's.
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            const float toRadians = (float)(System.Math.PI / 180);
            Numerics.Quaternion turn = Numerics.Quaternion.CreateFromYawPitchRoll(eulers.y * toRadians, eulers.x * toRadians, eulers.z * toRadians);
            Numerics.Quaternion current = ToNumerics(rotation);
            Numerics.Quaternion result = relativeTo == Space.Self ? current * turn : turn * current;
            rotation = new Quaternion(result.X, result.Y, result.Z, result.W);
        }

        private static Numerics.Quaternion ToNumerics(Quaternion q) => new Numerics.Quaternion(q.x, q.y, q.z, q.w);
    }
}

namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        public bool isOn { get; set; }
        public bool interactable { get; set; } = true;
    }
}
