// A plain stand-in for the Unity engine and for the Android activity that the scripts reach
// through AndroidJavaClass. Neither can be had here, and neither is rebuilt: this file holds only
// what src/, example/ and tests/ call. Sounds, addresses and activity calls are written to
// standard output; the activity shows no ad, and its billing answers unpaid: nothing is bought and
// nothing calls back. PlayerPrefs are kept in PlayerPrefs.txt in the working directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Unity's Destroy takes effect only at the end of the frame, but this stub marks the
        /// object destroyed and removes it from Find's list at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                GameObject.all.Remove(gameObject);
                gameObject.components.ForEach(component => component.destroyed = true);
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        // The stand-in keeps no hierarchy.
        public bool activeInHierarchy => activeSelf;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var script in components.OfType<MonoBehaviour>().Where(script => script.enabled).ToList())
                script.Receive(value ? "OnEnable" : "OnDisable", null);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unity runs Awake as soon as a script is added to an active object, but this stub calls
        /// nothing here, so LoadMenuScene sends Awake itself.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Unity's Find returns only active objects, but this stub also finds inactive ones.
        /// </summary>
        public static GameObject Find(string name) => all.Find(gameObject => gameObject.name == name);

        /// <summary>
        /// When no script has a method of that name, this stub passes over the call silently,
        /// whereas Unity by default logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                script.Receive(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (gameObject.activeSelf) Receive(value ? "OnEnable" : "OnDisable", null);
            }
        }

        // Calls the named method, public or private, whose one parameter accepts the value, or the
        // one with none when no value is given.
        internal void Receive(string methodName, object value)
        {
            var method = GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(candidate => candidate.Name == methodName && (value == null
                    ? candidate.GetParameters().Length == 0
                    : candidate.GetParameters().Length == 1 && candidate.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void Play()
        {
            if (!mute) Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        static void Save() => File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static string GetString(string key) => Values.TryGetValue(key, out string value) ? value : "";

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class Application
    {
        /// <summary>
        /// This stub returns a fixed value, whereas Unity returns the bundle identifier set for the
        /// build.
        /// </summary>
        public static string identifier => "com.example.menu";

        public static void OpenURL(string url) => Console.WriteLine("open: " + url);

        public static void Quit() => Environment.Exit(0);
    }

    public class SpaceAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// Whatever field name is asked for, this stub gives a new empty object rather than the
        /// Java field's value.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();

        public void Call(string methodName, params object[] args) => Console.WriteLine("activity: " + methodName);

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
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
