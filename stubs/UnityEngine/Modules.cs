// Stand-in for Unity's engine: the UI, events, navigation and scene modules that the scripts call.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        /// <summary>The host presses the button with onClick.Invoke().</summary>
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// There is no nav mesh: the agent walks straight toward its destination at speed.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed;
        public float stoppingDistance;
        public bool isStopped;
        public bool pathPending => false;
        public bool hasPath { get; private set; }
        public float remainingDistance { get; private set; }
        public Vector3 velocity { get; private set; }

        Vector3 destination;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            remainingDistance = (destination - transform.position).magnitude;
        }

        internal void Walk()
        {
            velocity = Vector3.zero;
            if (!hasPath || isStopped)
            {
                return;
            }
            Vector3 offset = destination - transform.position;
            float distance = offset.magnitude;
            float left = Math.Max(distance - speed * Time.deltaTime, Math.Min(distance, stoppingDistance));
            if (left < distance)
            {
                transform.position = destination - offset.normalized * left;
                velocity = offset.normalized * speed;
            }
            remainingDistance = left;
            if (left <= stoppingDistance)
            {
                hasPath = false;
                velocity = Vector3.zero;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(int index) => buildIndex = index;

        public int buildIndex { get; }
        public string name => Engine.buildList[buildIndex];
    }

    /// <summary>
    /// A load is carried out at the end of the frame; the build list is the one the host booted with.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(Engine.buildList, sceneName));

        public static Scene GetActiveScene() => new Scene(Engine.activeScene);
    }
}
