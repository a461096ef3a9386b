/*
 * Reads text commands and turns each into an action on the objects under one root. An action can
 * be a pointer event called directly on handlers, a new slider value, mouse device input, or a
 * printed dump of an object's subtree. Names in commands go through Find, which searches each path
 * segment below the previous match. Pointer and slider commands then pass through Reachable, so
 * inactive objects, or objects under a disabled GraphicRaycaster, refuse input. After a command
 * that changes state, Execute advances one frame; quit, wait, show, blank lines and unknown
 * commands return before that frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Dranonor.Extensions.UnityEngine;
using Dranonor.Phase;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Player
{
    /// <summary>
    /// The stand-in for the mouse and the screen: one command a line. Every command but show and quit
    /// is followed by one frame; wait runs the loop for that much game time.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Every name lookup starts here, so Find only sees objects below this root.
        /// </summary>
        private readonly GameObject _root;

        public Host(GameObject root)
        {
            _root = root;
        }

        /// <summary>False at quit.</summary>
        public bool Execute(string line)
        {
            // Empty entries are dropped, so repeated spaces do not matter, but an object name can
            // never contain a space.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            // A missing argument becomes an empty string, which Number turns into 0, so "scroll"
            // alone scrolls by 0.
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    // Returns before the shared frame step below, because Run drives the loop
                    // itself.
                    PlayerLoop.Run(Number(arg));
                    return true;
                case "show":
                    Show(arg);
                    return true;
                case "click":
                case "enter":
                case "exit":
                    Pointer(words[0], arg);
                    break;
                case "slider":
                    // The second word names the slider and the third is its value, so "slider
                    // BgmSlider" with no value sets 0.
                    Drag(arg, Number(words.Length > 2 ? words[2] : ""));
                    break;
                case "mouse":
                    // Takes x and y from the second and third words; a missing coordinate becomes
                    // 0.
                    Mouse.current.Move(new Vector2(Number(arg), Number(words.Length > 2 ? words[2] : "")));
                    break;
                case "press":
                case "release":
                    // Press and release are separate commands, so a button can stay down across
                    // several moves and frames.
                    Mouse.current.SetButton("leftButton", words[0] == "press");
                    break;
                case "rightclick":
                    // Down and up both happen before the one frame that follows, so handlers see a
                    // complete right click within a single frame step.
                    Mouse.current.SetButton("rightButton", true);
                    Mouse.current.SetButton("rightButton", false);
                    break;
                case "scroll":
                    Mouse.current.Scroll(new Vector2(0, Number(arg)));
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    return true;
            }
            // Advances one frame after every input command, so whatever the input triggers is
            // processed before the next line is read.
            PlayerLoop.Frame();
            return true;
        }

        /// <summary>
        /// Invariant culture reads "0.5" the same in every locale; text that does not parse, or is
        /// empty, gives 0 instead of an error.
        /// </summary>
        private static float Number(string text) =>
            float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;

        /// <summary>A name, or a path of names joined by '/', each found anywhere below the one before.</summary>
        private GameObject Find(string path)
        {
            // Each segment is searched below the previous match. For example,
            // "CharaWindow1/SeSlider" finds the SeSlider under that window and not the one under
            // BackBlack. Once a segment misses, the null-conditional keeps every later segment
            // null.
            var found = _root;
            foreach (var name in path.Split('/'))
            {
                found = found?.FindDeep(name, true);
            }
            // One message covers the whole path; callers treat null as nothing to do.
            if (found == null) Console.WriteLine("no object named " + path);
            return found;
        }

        /// <summary>Pointer events reach only active objects that no disabled GraphicRaycaster covers.</summary>
        private static bool Reachable(GameObject target)
        {
            if (!target.activeInHierarchy) return false;
            // Walks from the target through every ancestor, so a disabled raycaster on any parent
            // blocks the target even when the target itself is active.
            for (var t = target.transform; t != null; t = t.parent)
            {
                var raycaster = t.gameObject.GetComponent<GraphicRaycaster>();
                if (raycaster != null && !raycaster.enabled) return false;
            }
            return true;
        }

        private void Pointer(string kind, string name)
        {
            var target = Find(name);
            if (target == null) return;
            if (!Reachable(target))
            {
                Console.WriteLine(name + " is not reached by the pointer");
                return;
            }
            // A fresh event for each command, with no position or button filled in.
            var data = new PointerEventData(EventSystem.current);
            // Walks upward from the target, so a click on an object without a click handler goes
            // to the nearest ancestor that has one.
            for (var t = target.transform; t != null; t = t.parent)
            {
                // GetComponentsInChildren also returns the handlers of descendants; the filter
                // keeps only those on this exact object.
                var handlers = t.gameObject.GetComponentsInChildren<IEventSystemHandler>(true)
                    .Where(h => ((Component)h).gameObject == t.gameObject).ToList();
                if (kind == "click")
                {
                    var click = handlers.OfType<IPointerClickHandler>().FirstOrDefault();
                    // No click handler here, so the walk tries the parent.
                    if (click == null) continue;
                    click.OnPointerClick(data);
                    // Only the first click handler found is called, and the walk stops there.
                    return;
                }
                // Unlike a click, enter and exit go to every matching handler on the target and on
                // every ancestor.
                foreach (var handler in handlers)
                {
                    if (kind == "enter") (handler as IPointerEnterHandler)?.OnPointerEnter(data);
                    else (handler as IPointerExitHandler)?.OnPointerExit(data);
                }
            }
        }

        private void Drag(string name, float value)
        {
            var target = Find(name);
            if (target == null) return;
            // The Slider must sit on the named object itself, as it does on the objects Scenes
            // creates through SliderManager.
            var slider = target.GetComponent<Slider>();
            if (slider == null) Console.WriteLine(name + " is not a slider");
            else if (!Reachable(target) || !slider.interactable) Console.WriteLine(name + " is not reached by the pointer");
            else slider.value = value;
        }

        private void Show(string name)
        {
            var target = Find(name);
            // Write rather than WriteLine, because every line Describe builds already ends in a
            // newline.
            if (target != null) Console.Write(Describe(target.transform, ""));
        }

        private static string Describe(Transform t, string indent)
        {
            var text = new StringBuilder();
            var size = ((RectTransform)t).sizeDelta;
            // activeSelf shows the object's own flag, which can be true even when an inactive
            // parent hides the object.
            text.AppendLine($"{indent}{t.gameObject.name} active={t.gameObject.activeSelf} pos={t.localPosition} scale={t.localScale} size={size}");
            // The filter drops components of descendants; the recursion below prints those under
            // their own lines.
            foreach (var component in t.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == t.gameObject))
            {
                var state = State(component);
                // Components for which State returns null are left out of the dump.
                if (state != null) text.AppendLine($"{indent}  - {component.GetType().Name} {state}");
            }
            // Each level down adds two spaces of indent.
            foreach (Transform child in t) text.Append(Describe(child, indent + "  "));
            return text.ToString();
        }

        private static string State(Component component)
        {
            switch (component)
            {
                case Button b:
                    return $"sprite={b.image.sprite?.name} color={b.image.color} interactable={b.interactable}";
                case Slider s:
                    // F formats with invariant culture, so decimals always print with a dot.
                    return F($"value={s.value}");
                case TextMeshProUGUI tmp:
                    return $"text=\"{tmp.text}\"";
                case CanvasGroup g:
                    return F($"alpha={g.alpha:F2}");
                case Canvas c:
                    return $"sortingOrder={c.sortingOrder}";
                case GraphicRaycaster r:
                    return $"enabled={r.enabled}";
                case VideoPlayer v:
                    return F($"clip={v.clip?.name} time={v.time:F2} playing={v.isPlaying}");
                case AudioSource a:
                    return F($"clip={a.clip?.name} volume={a.volume:F2} time={a.time:F2} loop={a.loop} playing={a.isPlaying}");
            }
            // Any other component is reported only if reflection finds a public property named
            // scenePhaseManager, as on SceneBase subclasses. The line gives the type name of the
            // current phase, and is left blank when there is no phase.
            var phases = component.GetType().GetProperty("scenePhaseManager");
            var phase = (phases?.GetValue(component) as ScenePhaseManager)?.CurrentPhase;
            return phases == null ? null : "phase=" + phase?.GetType().Name;
        }

        /// <summary>
        /// Formats every interpolated value with invariant culture rather than the current culture.
        /// </summary>
        private static string F(FormattableString text) => text.ToString(CultureInfo.InvariantCulture);
    }
}
