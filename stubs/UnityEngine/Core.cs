// Stand-in for Unity's engine: objects, components and the static services that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        /// <summary>
        /// A RectTransform takes the place of the plain Transform, as in Unity.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Unity's SetActive also sends OnEnable or OnDisable to the object's scripts; this stub
        /// only flips the flag.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unity's Find also accepts a slash-separated path; here only an exact name matches.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = Engine.FindMethod(GetType(), methodName);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }
    }

    public enum Space
    {
        Self
    }

    /// <summary>
    /// Every object is a root, so local and world values are the same.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public struct Rect
    {
        public float height;
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity returns the first enabled camera tagged MainCamera; this stub returns the first
        /// Camera component regardless of tag or enabled state.
        /// </summary>
        public static Camera main => Engine.components.OfType<Camera>().FirstOrDefault();
    }

    public class BoxCollider : Behaviour
    {
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        bool playing;

        /// <summary>
        /// A disabled source is silent.
        /// </summary>
        public bool isPlaying => playing && enabled;

        public void Play() => playing = enabled;
    }

    public class Sprite : Object
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mousePosition;

        public static bool GetKey(string name) => Engine.keysHeld.Contains(name);

        public static bool GetKeyDown(string name) => Engine.keysDown.Contains(name);

        public static bool GetMouseButtonDown(int button) => Engine.buttonsDown.Contains(button);

        public static float GetAxisRaw(string axisName)
        {
            // Unity reads axes configured in its input settings; here any name but Horizontal
            // reads the vertical keys, and the result is always 1, 0 or -1.
            return axisName == "Horizontal" ? Held("d", "right") - Held("a", "left") : Held("w", "up") - Held("s", "down");
        }

        static float Held(string key, string arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }
}
