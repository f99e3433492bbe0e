// A stand-in for the Unity engine, not the engine: only the members that the game's scripts call,
// plus the few that the start and the tests need, and SceneRunner, which does the engine's part of
// loading a scene's objects and running its frames. Nothing is drawn and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the prefab with its components and their field values into the running scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in original.components)
            {
                copy.components.Add(component.CopyTo(copy));
            }
            SceneRunner.Running.Objects.Add(copy);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj != null)
            {
                SceneRunner.Running.doomed.Add(obj);
            }
        }

        public static void DestroyObject(GameObject obj) => Destroy(obj);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine at once up to its first yield; SceneRunner resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => SceneRunner.Running.StartRoutine(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StartCoroutine(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                SceneRunner.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    /// <summary>Unlike the engine's, a new GameObject is in no scene until SceneRunner loads it.</summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject FindWithTag(string tag) => SceneRunner.Running.Objects.Find(o => o.tag == tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                SceneRunner.Call(behaviour, methodName);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward => rotation * Vector3.forward;

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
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

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>A pitch about the local x axis, then a yaw about the world's up axis, so that z points along forward.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            double yaw = Math.Atan2(forward.x, forward.z) / 2;
            double pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sx = (float)Math.Sin(pitch), cx = (float)Math.Cos(pitch);
            return new Quaternion(cy * sx, cx * sy, -sy * sx, cy * cx);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty,
                               v.y + q.w * ty + q.z * tx - q.x * tz,
                               v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    /// <summary>A plain stand-in for the sound device: playing makes no sound.</summary>
    public class AudioSource : Component
    {
        public void Play()
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>Never returns max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        /// <summary>May return max.</summary>
        public static float Range(float min, float max) => min + (max - min) * (generator.Next(16777217) / 16777216f);
    }

    public static class Mathf
    {
        /// <summary>Halves round to even.</summary>
        public static float Round(float f) => (float)Math.Round(f);

        public static float Min(params float[] values) => values.Min();
    }

    public static class Time
    {
        /// <summary>Game seconds of the running frame: timeScale / Application.targetFrameRate.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static int targetFrameRate = 60;
    }

    /// <summary>Keeps its floats in a plain text file in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, float> values;

        static Dictionary<string, float> Values => values ??= !File.Exists(FileName)
            ? new Dictionary<string, float>()
            : File.ReadAllLines(FileName).Select(line => line.Split('='))
                .ToDictionary(pair => pair[0], pair => float.Parse(pair[1], CultureInfo.InvariantCulture));

        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out float value) ? value : defaultValue;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void DeleteAll() => Values.Clear();

        public static void Save() =>
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The engine's part of running a scene: loads its objects and runs its frames. Each frame calls
    /// Start on components that have not started, then passes the frame's input, then calls Update on
    /// all, then resumes the coroutines and repeats that are due, then removes what was destroyed.
    /// </summary>
    public class SceneRunner
    {
        public static SceneRunner Running { get; private set; }

        public readonly List<GameObject> Objects;
        /// <summary>Game seconds since the scene was loaded.</summary>
        public double GameTime { get; private set; }
        /// <summary>The scene that SceneManager.LoadScene asked for; the running scene has ended once it is set.</summary>
        public int? LoadedScene { get; internal set; }

        internal readonly List<GameObject> doomed = new List<GameObject>();
        readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        public SceneRunner(params GameObject[] objects)
        {
            Objects = objects.ToList();
            Running = this;
        }

        public void Frame(Action input = null)
        {
            if (LoadedScene != null)
            {
                return;
            }
            Time.deltaTime = Time.timeScale / Application.targetFrameRate;
            GameTime += Time.deltaTime;
            List<MonoBehaviour> behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
            }
            input?.Invoke();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            foreach (Routine routine in routines.Where(r => r.due <= GameTime).ToList())
            {
                Step(routine);
            }
            foreach (GameObject obj in doomed)
            {
                Objects.Remove(obj);
                routines.RemoveAll(r => r.owner.gameObject == obj);
            }
            doomed.Clear();
        }

        /// <summary>Runs frames until the given game seconds have passed or the scene has ended.</summary>
        public void Run(double seconds, Action afterEachFrame = null)
        {
            double end = GameTime + seconds;
            while (LoadedScene == null && GameTime < end)
            {
                Frame();
                afterEachFrame?.Invoke();
            }
        }

        internal void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        void Step(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                routine.due = GameTime + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                routines.Remove(routine);
            }
        }

        /// <summary>Calls a script's method by name, private ones too, as the engine calls Start and Update.</summary>
        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                ((Action)method.CreateDelegate(typeof(Action), behaviour))();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Ends the running scene and records which scene was asked for.</summary>
        public static void LoadScene(int sceneBuildIndex) => SceneRunner.Running.LoadedScene = sceneBuildIndex;
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>The scripts only import this namespace; no ad service is stood in for.</summary>
    public static class Advertisement
    {
    }
}
