// Stand-in for the Unity engine (not Unity's code): the frame loop, lifecycle messages,
// coroutines, time, input, scenes and the application, written from what the game calls.
// Engine is the host-facing part: the host runs frames and builds each scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;

        /// <summary>Builds the objects a scene would hold; called while the scene loads.</summary>
        public static Action<string> SceneBuilder;

        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        /// <summary>Destroys every object and clears time and input, for a new start.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToList())
            {
                DestroyNow(root);
            }
            roots.Clear();
            toDestroy.Clear();
            pendingScene = null;
            SceneManager.active = new Scene("");
            Time.time = 0;
            Input.Clear();
        }

        /// <summary>One frame: time, a pending scene load, Start, Update, coroutines, then deferred destroys.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.time += deltaTime;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject root in roots.Where(r => !r.keptAcrossScenes).ToList())
                {
                    DestroyNow(root);
                }
                SceneManager.active = new Scene(scene);
                SceneBuilder?.Invoke(scene);
                SceneManager.RaiseLoaded(SceneManager.active);
            }
            List<MonoBehaviour> live = Behaviours().ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started).ToList())
            {
                if (behaviour.enabledState)
                {
                    behaviour.started = true;
                    Invoke(behaviour, "Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.enabledState)
                {
                    Invoke(behaviour, "Update", null);
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().ToList())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToList())
                {
                    if (!coroutine.done && coroutine.Ready())
                    {
                        coroutine.Step();
                    }
                    if (coroutine.done)
                    {
                        behaviour.coroutines.Remove(coroutine);
                    }
                }
            }
            foreach (Object obj in toDestroy.ToList())
            {
                DestroyNow(obj);
            }
            toDestroy.Clear();
            Input.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return roots.ToList().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(false));
        }

        internal static void DestroyLater(Object obj)
        {
            if (obj != null && !toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = (Component)obj;
                Disable(component);
                // A component destroyed on its own gets OnDestroy even if it was never awoken.
                // Unity sends OnDestroy only to behaviours that were awoken, as the loop below
                // checks.
                Invoke(component, "OnDestroy", null);
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component component in go.components)
            {
                Disable(component);
                if (component is MonoBehaviour mb && mb.awoken)
                {
                    Invoke(component, "OnDestroy", null);
                }
                component.destroyed = true;
            }
            go.destroyed = true;
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            roots.Remove(go);
        }

        static void Disable(Component component)
        {
            if (component is MonoBehaviour mb && mb.enabledState)
            {
                mb.enabledState = false;
                mb.coroutines.Clear();
                Invoke(mb, "OnDisable", null);
            }
        }

        /// <summary>Sends Awake, OnEnable and OnDisable to the behaviours under go whose activity changed.</summary>
        internal static void Sync(GameObject go)
        {
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                bool active = mb.gameObject.activeInHierarchy;
                if (active && !mb.awoken)
                {
                    mb.awoken = true;
                    Invoke(mb, "Awake", null);
                }
                if (active && !mb.enabledState && !mb.destroyed)
                {
                    mb.enabledState = true;
                    Invoke(mb, "OnEnable", null);
                }
                else if (!active)
                {
                    Disable(mb);
                }
            }
        }

        internal static void Invoke(Component component, string name, object arg)
        {
            Type type = component.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = method;
            }
            if (method != null)
            {
                try
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { arg });
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        float resumeAt;
        Coroutine waitingFor;

        internal Coroutine(IEnumerator routine)
        {
            stack.Push(routine);
        }

        internal bool Ready()
        {
            return Time.time >= resumeAt && (waitingFor == null || waitingFor.done);
        }

        internal void Step()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                if (top is CustomYieldInstruction)
                {
                    return;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingFor = current as Coroutine;
                resumeAt = current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
                return;
            }
            done = true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>Input for one frame, as the host gives it. There is no touch screen.</summary>
    public static class Input
    {
        static readonly bool[] buttonsDown = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static int touchCount
        {
            // Always 0 here, whereas Unity reports the touches of the current frame.
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            // With touchCount fixed at 0 no index is valid, so this stub always throws. Unity
            // returns the touch at any index below touchCount.
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        public static bool GetMouseButtonDown(int button)
        {
            return buttonsDown[button];
        }

        /// <summary>Host-facing: a mouse button goes down at a screen point in this frame.</summary>
        public static void PressMouse(int button, Vector3 position)
        {
            buttonsDown[button] = true;
            mousePosition = position;
        }

        internal static void Clear()
        {
            Array.Clear(buttonsDown, 0, buttonsDown.Length);
        }
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>No camera renders here; screen points are the UI's own coordinates.</summary>
        public static Camera current
        {
            get { return null; }
        }
    }

    public static class Application
    {
        /// <summary>Addresses passed to OpenURL: nothing is opened.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>
        /// Unity's persistentDataPath is read-only and chosen by the platform. This one has a
        /// setter and defaults to a folder under local application data.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "NavalTactics");

        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // No sound is played: isPlaying only records whether a clip is set and stays true
            // until Stop. In Unity it turns false when the clip ends.
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene("");

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Completes at the start of the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        internal static void RaiseLoaded(Scene scene)
        {
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

// DG.Tweening and SimpleJSON are imported by the game but never used. A namespace is seen
// from another assembly only through a type in it, so each holds one empty internal class.
namespace DG.Tweening
{
    internal static class NamespaceMarker
    {
    }
}

namespace SimpleJSON
{
    internal static class NamespaceMarker
    {
    }
}
