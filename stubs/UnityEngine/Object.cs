// Stand-in for Unity's object model (Object, Component, MonoBehaviour, GameObject) and the part of
// the host that runs a scene: GameObject.Find, SendMessage and the frame loop in Host. Unity is
// not rebuilt here; this only lets the scripts run on .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        // Unity destroys the object at the end of the current frame.
        public static void Destroy(Object obj) => Host.pendingDestroy.Add(obj);

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject go)
            {
                Host.scene.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
                go.components.Clear();
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        // There are no scene loads here, so every object already survives them.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            // Like Unity, the routine runs at once up to its first yield.
            if (coroutine.Step()) Host.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        float resumeAt;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        // null and WaitForEndOfFrame resume in the next frame; the timed waits once their seconds pass.
        internal bool Ready => Time.time >= resumeAt;

        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            resumeAt = Time.time;
            if (routine.Current is WaitForSeconds s) resumeAt += s.seconds;
            if (routine.Current is WaitForSecondsRealtime r) resumeAt += r.seconds;
            return true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Host.scene.Add(this);
        }

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(go => go.name == name);

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            // Unity runs Awake inside AddComponent.
            Invoke(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Reaches instance methods of any visibility on this object's MonoBehaviours, as Unity's does.
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Invoke(behaviour, methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        static bool Invoke(Component target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
            return true;
        }
    }

    /// <summary>
    /// The host's frame loop: what Unity's player does between frames, and nothing more.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();

        public static bool HasCoroutines => coroutines.Count > 0;

        /// <summary>
        /// Runs one frame: advances Time.time by deltaTime, resumes each coroutine whose wait is over,
        /// then destroys what Object.Destroy asked for.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.time += deltaTime;
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.Ready && !coroutine.Step()) coroutines.Remove(coroutine);
            }
            foreach (Object obj in pendingDestroy.ToArray()) Object.DestroyImmediate(obj);
            pendingDestroy.Clear();
        }
    }
}
