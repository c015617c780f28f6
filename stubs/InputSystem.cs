// Stand-in for Unity's Input System package: not the package, only the members the scripts call,
// plus Keyboard.Press and Release, with which the example types keys.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        internal static readonly List<InputAction> enabledActions = new List<InputAction>();
        readonly List<(string part, string path)> bindings = new List<(string, string)>();

        public event Action<CallbackContext> performed;

        public InputAction(string name = null, string binding = null)
        {
            if (binding != null)
            {
                bindings.Add((null, binding));
            }
        }

        public void Enable()
        {
            if (!enabledActions.Contains(this))
            {
                enabledActions.Add(this);
            }
        }

        public void Disable()
        {
            enabledActions.Remove(this);
        }

        public CompositeSyntax AddCompositeBinding(string composite) => new CompositeSyntax(this);

        /// <summary>
        /// Reads a 2D-vector composite from the keys held: Up and Down on y, Left and Right on x.
        /// </summary>
        public TValue ReadValue<TValue>() where TValue : struct
        {
            var value = new Vector2();
            foreach (var (part, path) in bindings)
            {
                if (Keyboard.held.Contains(path))
                {
                    value.x += part == "Right" ? 1 : part == "Left" ? -1 : 0;
                    value.y += part == "Up" ? 1 : part == "Down" ? -1 : 0;
                }
            }
            return (TValue)(object)value;
        }

        internal void Press(string path)
        {
            if (bindings.Exists(binding => binding.path == path))
            {
                performed?.Invoke(new CallbackContext());
            }
        }

        public struct CallbackContext
        {
        }

        public struct CompositeSyntax
        {
            readonly InputAction action;

            internal CompositeSyntax(InputAction action)
            {
                this.action = action;
            }

            public CompositeSyntax With(string name, string binding)
            {
                action.bindings.Add((name, binding));
                return this;
            }
        }
    }

    /// <summary>
    /// The keyboard: a key is named as in a binding path after "&lt;Keyboard&gt;/", such as "w" or "escape".
    /// </summary>
    public static class Keyboard
    {
        internal static readonly HashSet<string> held = new HashSet<string>();

        public static void Press(string key)
        {
            var path = "<Keyboard>/" + key;
            held.Add(path);
            InputAction.enabledActions.ForEach(action => action.Press(path));
        }

        public static void Release(string key)
        {
            held.Remove("<Keyboard>/" + key);
        }
    }
}
