// Stand-in for Unity's Input System package (UnityEngine.InputSystem): actions bound to a mouse that
// the host program moves, presses and scrolls.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public enum InputActionType { Button, PassThrough }

    public class InputAction
    {
        internal static readonly List<InputAction> enabledActions = new List<InputAction>();
        private readonly string _binding;

        public struct CallbackContext
        {
            internal object value;
            public TValue ReadValue<TValue>() => (TValue)value;
        }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public InputAction(string name = null, InputActionType type = default, string binding = null)
        {
            // The name and type are ignored, so an action reacts to its binding the same way
            // whatever its type, while the Input System handles Button and PassThrough actions
            // differently.
            _binding = binding;
        }

        public void Enable()
        {
            if (!enabledActions.Contains(this)) enabledActions.Add(this);
        }

        public TValue ReadValue<TValue>() => (TValue)Mouse.current.Read(_binding);

        internal static void Notify(string binding, bool start, bool perform, bool cancel)
        {
            foreach (var action in enabledActions.ToArray())
            {
                if (action._binding != binding) continue;
                var context = new CallbackContext { value = Mouse.current.Read(binding) };
                if (start) action.started?.Invoke(context);
                if (perform) action.performed?.Invoke(context);
                if (cancel) action.canceled?.Invoke(context);
            }
        }
    }

    /// <summary>The mouse, driven by the host program.</summary>
    public class Mouse
    {
        public static Mouse current { get; } = new Mouse();

        private Vector2 _position, _scroll;
        private readonly Dictionary<string, bool> _buttons = new Dictionary<string, bool>();

        public void Move(Vector2 position)
        {
            _position = position;
            InputAction.Notify("<Mouse>/position", false, true, false);
        }

        /// <summary>button is "leftButton" or "rightButton".</summary>
        public void SetButton(string button, bool pressed)
        {
            _buttons[button] = pressed;
            InputAction.Notify("<Mouse>/" + button, pressed, pressed, !pressed);
        }

        public void Scroll(Vector2 delta)
        {
            _scroll = delta;
            InputAction.Notify("<Mouse>/scroll", false, true, false);
            _scroll = Vector2.zero;
        }

        internal object Read(string binding)
        {
            switch (binding)
            {
                case "<Mouse>/position": return _position;
                case "<Mouse>/scroll": return _scroll;
                default: return _buttons.TryGetValue(binding.Replace("<Mouse>/", ""), out var down) && down ? 1f : 0f;
            }
        }
    }
}
