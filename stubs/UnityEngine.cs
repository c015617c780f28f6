// Stand-in for the Unity engine: not Unity, only the members the scripts call, plus EngineLoop,
// the engine's running part (waking the scene and running frames) that the example needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(float f, Vector2 v) => new Vector2(f * v.x, f * v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(float f, Vector3 v) => new Vector3(f * v.x, f * v.y, f * v.z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
    }

    public static class Mathf
    {
        /// <summary>
        /// For negative t the % here keeps the sign, so results differ from Unity's PingPong, which
        /// first wraps t into 0 to 2·length with Repeat.
        /// </summary>
        public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02 in this stub, while Unity's deltaTime is the measured length of the last
        /// frame outside FixedUpdate.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static void Quit() => Environment.Exit(0);
    }

    public class WaitForSeconds
    {
        internal readonly float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }

    public class GameObject
    {
        public Transform transform { get; }

        public GameObject()
        {
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            EngineLoop.components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>
        /// Same as position in this stub, which has no parenting; Unity's localPosition is relative
        /// to the parent transform.
        /// </summary>
        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                EngineLoop.coroutines.Add(routine);
            }
        }
    }

    /// <summary>
    /// Wakes the scene's components and runs its frames at the fixed step, as the engine does.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        static int frames;

        public static void Wake()
        {
            foreach (var component in components)
            {
                Call(component, "Awake");
                Call(component, "OnEnable");
            }
            components.ForEach(component => Call(component, "Start"));
        }

        public static void Frame()
        {
            Time.time = ++frames * Time.deltaTime;
            components.ForEach(component => Call(component, "FixedUpdate"));
            components.ForEach(component => Call(component, "Update"));
            foreach (var routine in coroutines.ToArray())
            {
                if (routine.Current is WaitForSeconds wait && Time.time < wait.until)
                {
                    continue;
                }
                if (!routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
        }

        static void Call(Component component, string message)
        {
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public
                | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
        }
    }
}
