// Stand-in for the Unity engine: only what the game's scripts call, and PlayerLoop, the engine's part of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static List<GameObject> scene = new();

        /// <summary>
        /// This removes the object from the scene at once and sends only OnDisable, whereas Unity's
        /// DestroyImmediate also sends OnDestroy.
        /// </summary>
        public static void DestroyImmediate(GameObject obj)
        {
            scene.Remove(obj);
            obj.components.ForEach(component => PlayerLoop.send(component, "OnDisable"));
        }

        public static T[] FindObjectsOfType<T>()
        {
            return scene.SelectMany(obj => obj.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public Transform transform = new();
        internal List<MonoBehaviour> components = new();

        public GameObject()
        {
            scene.Add(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            PlayerLoop.send(component, "Awake");
            if (scene.Contains(this))
            {
                PlayerLoop.send(component, "OnEnable");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.step(routine);
        }
    }

    public class Transform
    {
        /// <summary>
        /// This is a plain field, so position.x can be set in place. In Unity, position is a
        /// property that returns a Vector3 copy, and assigning its x does not compile.
        /// </summary>
        public Vector3 position;

        public void Translate(float x, float y, float z)
        {
            position.x += x;
            position.y += y;
            position.z += z;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }
    }

    public static class PlayerLoop
    {
        private static Dictionary<IEnumerator, float> _waiting = new();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            List<IEnumerator> routines = _waiting.Keys.ToList();
            MonoBehaviour[] components = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour component in components.Where(component => !component.started))
            {
                component.started = true;
                send(component, "Start");
            }
            foreach (MonoBehaviour component in components)
            {
                send(component, "Update");
            }
            foreach (IEnumerator routine in routines)
            {
                if ((_waiting[routine] -= Time.deltaTime) <= 0)
                {
                    step(routine);
                }
            }
        }

        internal static void step(IEnumerator routine)
        {
            _waiting.Remove(routine);
            if (routine.MoveNext())
            {
                _waiting[routine] = routine.Current is WaitForSeconds wait ? wait.seconds : 0;
            }
        }

        internal static void send(MonoBehaviour component, string message)
        {
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Debug.Log("LoadScene " + sceneName);
        }
    }
}

namespace UnityEngine.UI
{
}
