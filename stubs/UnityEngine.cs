// Stand-in for the Unity engine: a scene of GameObjects and their components, run frame by frame
// as Unity runs scripts, as far as this project's scripts rely on it. Engine.Frame() moves it on.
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
        public string name = string.Empty;

        /// <summary>
        /// Here the GameObject leaves the scene at once, with no OnDisable or OnDestroy call, and a
        /// Component argument fails the cast; Unity destroys at the end of the frame and accepts
        /// components too.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).Detach();
        }

        // Copies a GameObject with its children and components; fields that point inside the
        // original are pointed at the copy's own parts.
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = ((GameObject)original).Copy(copies);
            copy.name = original.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object target && copies.ContainsKey(target))
                            field.SetValue(component, copies[target]);
            }
            // Awake runs here on every copied behaviour, even an inactive one, and OnEnable never
            // runs; Unity delays Awake on an inactive object until it is activated.
            foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
                Engine.Call(behaviour, "Awake");
            return copy;
        }

        internal Object CloneFields()
        {
            return (Object)MemberwiseClone();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal GameObject parent;
        internal List<GameObject> children = new List<GameObject>();
        List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            SetParent(null);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (parent == null ? Engine.roots.Contains(this) : parent.activeInHierarchy); } }

        internal void Detach()
        {
            (parent == null ? Engine.roots : parent.children).Remove(this);
            parent = null;
        }

        internal void SetParent(GameObject newParent)
        {
            Detach();
            parent = newParent;
            (parent == null ? Engine.roots : parent.children).Add(this);
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            copies[this] = copy;
            foreach (Component component in components)
            {
                var clone = (Component)component.CloneFields();
                copies[component] = clone;
                copy.components.Add(clone);
            }
            foreach (GameObject child in children)
                child.Copy(copies).SetParent(copy);
            return copy;
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(children.ToList().SelectMany(child => child.Tree()));
        }

        public static GameObject Find(string name)
        {
            return Engine.Scene().FirstOrDefault(go => go.name == name);
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            // Only deactivation is reported here, through OnDisable; Unity also calls OnEnable
            // when an object becomes active.
            if (wasActive && !value)
                foreach (MonoBehaviour behaviour in Tree().SelectMany(go => go.components).OfType<MonoBehaviour>().ToList())
                    Engine.Call(behaviour, "OnDisable");
        }

        public T AddComponent<T>() where T : Component
        {
            var component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            // Awake runs here even on an inactive object, with no OnEnable after it; Unity waits
            // for activation and then calls both.
            if (component is MonoBehaviour)
                Engine.Call(component, "Awake");
            return component;
        }

        internal IEnumerable<Component> Components { get { return components; } }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return Tree().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).FirstOrDefault();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        // Calls the named method, public or private, on each behaviour of this object.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(behaviour, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here: setting it calls neither OnEnable nor OnDisable, as Unity
        /// does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the coroutine to its first yield at once; Engine.Frame moves it on.
        public void StartCoroutine(IEnumerator routine)
        {
            var started = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(started);
            Engine.Step(started);
        }
    }

    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        internal static bool Call(Component target, string methodName, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            return true;
        }

        internal static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
                routines.Remove(routine);
            else if (routine.body.Current is WaitForSeconds wait)
                routine.resumeAt = Time.time + wait.seconds;
        }

        // One frame: Start once, then FixedUpdate and Update on active, enabled behaviours, then
        // the coroutines that are due.
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = Scene().SelectMany(go => go.Components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy && started.Add(b)))
                Call(behaviour, "Start");
            foreach (string step in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                    Call(behaviour, step);
            // A coroutine whose object is inactive just waits here and resumes once the object is
            // active again; Unity stops an object's coroutines when it is deactivated.
            foreach (Routine routine in routines.ToList().Where(r => r.resumeAt <= Time.time + 0.0001f && r.owner.gameObject.activeInHierarchy))
                Step(routine);
        }

        // The visible objects in the scene, parents first.
        public static IEnumerable<GameObject> Scene()
        {
            return roots.ToList().SelectMany(root => root.Tree()).Where(go => go.activeInHierarchy);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum SystemLanguage { English, Korean, Unknown }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage language;
                // Here the language comes from the first word of the current culture's English
                // name, and anything but English or Korean gives Unknown; Unity reads the device's
                // language and lists many more.
                return Enum.TryParse(CultureInfo.CurrentCulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// Only logs the URL, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public class TextAsset : Object { public string text; }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void Play() { Debug.Log("AudioSource plays " + clip.name + (loop ? ", looped" : "")); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    // Reads src/Resources, copied beside the build, by path without extension.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
            switch (Path.GetExtension(file))
            {
                case null: return null;
                case ".json": return new TextAsset { name = name, text = File.ReadAllText(file) };
                case ".wav": return new AudioClip { name = name };
                default: return new Texture { name = name };
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and are lost at exit, whereas Unity keeps them between runs.
        /// </summary>
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object value) ? (int)value : defaultValue; }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object value) ? (string)value : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only logs, whereas Unity loads the scene.
        /// </summary>
        public static void LoadScene(string sceneName) { Debug.Log("LoadScene " + sceneName); }
    }
}
