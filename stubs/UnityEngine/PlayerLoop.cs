// Stand-in for Unity (UnityEngine core): the player loop, coroutines, Time, Screen and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The engine's frame loop: the part of a program that Unity runs. Each frame is 1/60 s of game
    /// time unless the host asks for another length.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        private static float _fixedTime;

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame(float deltaTime = 1f / 60)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var all = Behaviours();
            // FixedUpdate runs before Start and needs started, so a new script misses FixedUpdate
            // in its first frame; Unity calls Start before the first FixedUpdate.
            for (_fixedTime += deltaTime; _fixedTime >= Time.fixedDeltaTime; _fixedTime -= Time.fixedDeltaTime)
                Each(all, "FixedUpdate");
            foreach (var m in all.OfType<MonoBehaviour>().Where(m => !m.started && m.isActiveAndEnabled).ToList())
            {
                m.started = true;
                // Start's return value is dropped, so a Start written as an IEnumerator does not
                // run as a coroutine, unlike Unity, which starts it as one.
                m.Send("Start");
            }
            Each(all, "Update");
            foreach (var c in coroutines.ToList())
                if (!c.done && c.Ready()) c.Resume();
            coroutines.RemoveAll(c => c.done);
            DG.Tweening.DOTween.Step(deltaTime);
            foreach (var b in all.Where(b => b.isActiveAndEnabled)) b.EngineStep(deltaTime);
            Each(all, "LateUpdate");
            DestroyPending();
        }

        /// <summary>Destroys every object and clears the loop's state, as when a scene unloads.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.roots.ToList()) Object.Destroy(go);
            DestroyPending();
            coroutines.Clear();
            DG.Tweening.DOTween.KillAll();
            UnityEngine.InputSystem.InputAction.enabledActions.Clear();
        }

        private static List<Behaviour> Behaviours()
        {
            var list = new List<Behaviour>();
            foreach (var root in GameObject.roots.ToList()) list.AddRange(root.GetComponentsInChildren<Behaviour>());
            return list;
        }

        private static void Each(List<Behaviour> all, string message)
        {
            foreach (var m in all.OfType<MonoBehaviour>())
                if (m.started && m.isActiveAndEnabled) m.Send(message);
        }

        private static void DestroyPending()
        {
            foreach (var obj in pendingDestroy.ToList())
            {
                if (obj.destroyed) continue;
                // Destroying a Transform here destroys its whole GameObject; Unity refuses to
                // destroy a Transform and logs an error.
                var go = obj as GameObject ?? (obj is Transform t ? t.gameObject : null);
                if (go != null) DestroyTree(go, true);
                else DestroyComponent((Component)obj);
            }
            pendingDestroy.Clear();
        }

        private static void DestroyTree(GameObject go, bool top)
        {
            if (top)
            {
                go.SetActive(false);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else GameObject.roots.Remove(go);
            }
            foreach (Transform child in go.transform) DestroyTree(child.gameObject, false);
            foreach (var c in go.components.ToList()) DestroyComponent(c);
            go.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.gameObject.activeInHierarchy) b.Deactivate();
                if (b.awoken) b.Send("OnDestroy");
                if (b is MonoBehaviour m) m.StopAllCoroutines();
            }
            c.destroyed = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 60;
        internal static float fixedDeltaTime { get; } = 0.02f;
        internal static float time { get; set; }
        internal static int frameCount { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The size changes at once and the fullscreen argument is ignored; Unity applies the
            // switch at the end of the frame and honours fullscreen.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        /// <summary>Set by the host program; by default a folder under the user's local data.</summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityPlayer");
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting => !_predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;
        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting => _predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _wait;
        private float _resumeAt;
        private int _lastFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            this.root = root;
            _stack.Push(root);
        }

        internal bool Ready()
        {
            if (Time.frameCount == _lastFrame) return false;
            switch (_wait)
            {
                case WaitForSeconds _: return Time.time >= _resumeAt - 1e-4f;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        /// <summary>Runs the routine to its next yield; an exception is printed and ends only this coroutine.</summary>
        internal void Resume()
        {
            _lastFrame = Time.frameCount;
            while (!done)
            {
                var top = _stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!moved)
                {
                    _stack.Pop();
                    if (_stack.Count == 0) done = true;
                    continue;
                }
                _wait = top.Current;
                switch (_wait)
                {
                    case WaitForSeconds w:
                        _resumeAt = Time.time + w.seconds;
                        return;
                    case CustomYieldInstruction _:
                        return;
                    case Coroutine c:
                        if (!c.done) return;
                        continue;
                    case IEnumerator e:
                        _stack.Push(e);
                        continue;
                    default:
                        return;
                }
            }
        }
    }
}
