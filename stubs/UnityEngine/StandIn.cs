// Not Unity API: the stand-in's own driver, for the host program and the tests. It holds the
// loaded objects, sends the script messages as Unity sends them (Awake, OnEnable, Start, Update,
// coroutines, LateUpdate, OnDisable), runs frames, presses keys and unloads a level.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool loading;
        internal static KeyCode keyDown;
        internal static bool mouseDown;

        /// <summary>Exceptions thrown by script messages and Debug.LogError texts, in order.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>The level that Application.LoadLevel asked for, for the host to load.</summary>
        public static string RequestedLevel;
        public static bool QuitRequested;
        public static int Vibrations;
        /// <summary>True while a started coroutine has not finished.</summary>
        public static bool CoroutinesRunning { get { return routines.Count > 0; } }

        /// <summary>Keeps PlayerPrefs in this file (null: in memory only); loads what it holds.</summary>
        public static void UsePlayerPrefsFile(string path) { PlayerPrefs.Open(path); }

        /// <summary>Objects made between BeginScene and EndScene get their messages at EndScene,
        /// after their fields are set, as a loaded scene does.</summary>
        public static void BeginScene() { loading = true; }

        public static void EndScene()
        {
            loading = false;
            foreach (GameObject go in objects.ToArray()) Refresh(go, false);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] scripts = objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.live && !script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.live && script.started) Send(script, "Update");
            }
            foreach (Coroutine routine in routines.ToArray())
            {
                if (!routine.done && routine.owner.live && Time.time >= routine.resumeAt) routine.Step();
            }
            routines.RemoveAll(r => r.done);
            foreach (MonoBehaviour script in scripts)
            {
                if (script.live && script.started) Send(script, "LateUpdate");
            }
            keyDown = KeyCode.None;
            mouseDown = false;
        }

        public static void PressKey(KeyCode key, float deltaTime)
        {
            keyDown = key;
            Frame(deltaTime);
        }

        public static void ClickMouse(float deltaTime)
        {
            mouseDown = true;
            Frame(deltaTime);
        }

        /// <summary>Unloads the present objects: each live script gets OnDisable.</summary>
        public static void Unload()
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>())
                {
                    if (!script.live) continue;
                    script.live = false;
                    Send(script, "OnDisable");
                }
            }
            objects.Clear();
            routines.Clear();
            RequestedLevel = null;
        }

        internal static void Refresh(GameObject go, bool withChildren = true)
        {
            if (loading) return;
            bool active = go.activeInHierarchy;
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
            {
                bool wanted = active && script.enabled;
                if (wanted && !script.live)
                {
                    script.live = true;
                    if (!script.awoken)
                    {
                        script.awoken = true;
                        Send(script, "Awake");
                    }
                    Send(script, "OnEnable");
                }
                else if (!wanted && script.live)
                {
                    script.live = false;
                    routines.RemoveAll(r => r.owner == script);
                    Send(script, "OnDisable");
                }
            }
            if (!withChildren) return;
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        /// <summary>Calls a script's method by name, private ones too; an exception is logged and
        /// the caller goes on, as in Unity.</summary>
        internal static object Send(MonoBehaviour script, string name, params object[] args)
        {
            MethodInfo method = FindMethod(script.GetType(), name, args.Length);
            if (method == null) return null;
            try
            {
                return method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            }
            methods[key] = found;
            return found;
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e.ToString());
            Console.Error.WriteLine(e);
        }

        /// <summary>A scene's script fields are never null strings or arrays: Unity's serializer
        /// makes them empty, and makes plain serializable classes.</summary>
        internal static void SetSerializedDefaults(Component component)
        {
            if (!(component is MonoBehaviour) || component.GetType().Assembly == typeof(StandIn).Assembly) return;
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.GetValue(component) != null) continue;
                Type type = field.FieldType;
                if (type == typeof(string)) field.SetValue(component, string.Empty);
                else if (type.IsArray) field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsClass && !typeof(Object).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false)) field.SetValue(component, Activator.CreateInstance(type));
            }
        }
    }
}
