// Stand-in for Unity's engine: the player loop that calls the scripts, frame by frame. The host
// (example/) boots it with the build list, names the object under the pointer, sets the input and
// steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly HashSet<string> keysHeld = new HashSet<string>();
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static readonly HashSet<int> buttonsDown = new HashSet<int>();
        internal static string[] buildList;
        internal static int activeScene;
        internal static int? pendingScene;

        public static Vector3 mousePosition;
        /// <summary>The object under the pointer, or null.</summary>
        public static GameObject hovered;

        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<(IEnumerator body, long resumeFrame)> routines = new List<(IEnumerator, long)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Action<string> buildScene;
        static GameObject mouseOver;
        static long frame;

        /// <summary>
        /// Starts afresh in the first scene of the build list; buildScene makes a scene's objects.
        /// </summary>
        public static void Boot(string[] sceneNames, Action<string> sceneBuilder)
        {
            buildList = sceneNames;
            buildScene = sceneBuilder;
            keysHeld.Clear();
            keysDown.Clear();
            buttonsDown.Clear();
            pendingScene = null;
            Cursor.visible = true;
            mousePosition = Vector3.zero;
            Load(0);
        }

        static void Load(int index)
        {
            if (index < 0 || index >= buildList.Length)
            {
                Debug.Log("Scene " + index + " is not in the build list");
                return;
            }
            objects.Clear();
            components.Clear();
            started.Clear();
            routines.Clear();
            hovered = mouseOver = null;
            activeScene = index;
            buildScene(buildList[index]);
        }

        public static void PressKey(string key)
        {
            keysDown.Add(key);
            keysHeld.Add(key);
        }

        public static void ReleaseKey(string key) => keysHeld.Remove(key);

        public static void ClickMouse(int button) => buttonsDown.Add(button);

        /// <summary>
        /// Unlike Unity, FixedUpdate runs exactly once per frame with no catch-up, the 0.02 s step
        /// matching Unity's default fixed timestep. Start, FixedUpdate and Update also reach
        /// disabled behaviours, since only the object's activeSelf is checked.
        /// </summary>
        public static void Frame()
        {
            foreach (Component component in components.ToArray())
            {
                if (component.gameObject.activeSelf && started.Add(component))
                {
                    Send(component, "Start");
                }
            }
            // The pointer target comes from the host rather than a raycast, so only the hovered
            // object's own BoxCollider is considered.
            bool overCollider = hovered != null && hovered.activeSelf && hovered.GetComponent<BoxCollider>()?.enabled == true;
            if (mouseOver != null && (mouseOver != hovered || !overCollider))
            {
                SendAll(mouseOver, "OnMouseExit");
            }
            mouseOver = overCollider ? hovered : null;
            if (mouseOver != null)
            {
                SendAll(mouseOver, "OnMouseOver");
            }
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (Component component in components.ToArray())
                {
                    if (component.gameObject.activeSelf && started.Contains(component))
                    {
                        Send(component, message);
                    }
                }
            }
            foreach (var routine in routines.ToArray())
            {
                if (routine.resumeFrame <= frame && routines.Remove(routine))
                {
                    Step(routine.body);
                }
            }
            foreach (NavMeshAgent agent in components.OfType<NavMeshAgent>().ToArray())
            {
                agent.Walk();
            }
            keysDown.Clear();
            buttonsDown.Clear();
            frame++;
            if (pendingScene is int next)
            {
                pendingScene = null;
                Load(next);
            }
        }

        internal static void StartCoroutine(IEnumerator body) => Step(body);

        /// <summary>
        /// Runs the coroutine to its next yield and schedules its resumption; an exception ends it,
        /// logged, as in Unity.
        /// </summary>
        static void Step(IEnumerator body)
        {
            try
            {
                if (!body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            // Every yield other than WaitForSeconds, including WaitForEndOfFrame, resumes next
            // frame, whereas Unity resumes WaitForEndOfFrame later in the same frame.
            // WaitForSeconds rounds up to whole frames: 1 s gives 50 frames and 0.03 s gives two.
            long frames = body.Current is WaitForSeconds wait ? (long)Math.Ceiling(wait.seconds / FrameTime - 0.001) : 1;
            routines.Add((body, frame + Math.Max(1, frames)));
        }

        static void SendAll(GameObject target, string message)
        {
            foreach (Component component in target.GetComponents<Component>())
            {
                Send(component, message);
            }
        }

        static void Send(Component component, string message)
        {
            MethodInfo method = FindMethod(component.GetType(), message);
            try
            {
                method?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        /// <summary>
        /// The parameterless method of that name, private or not, on the class or its nearest base.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = method;
            }
            return method;
        }
    }
}
