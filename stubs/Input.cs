// Stand-in for the engine: events and the input system's callback context and mouse.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
                if (!(call.Target is Object target) || target != null)
                    call();
        }
    }
}

namespace UnityEngine.InputSystem
{
    public enum InputActionPhase
    {
        Disabled,
        Waiting,
        Started,
        Performed,
        Canceled,
    }

    public class InputAction
    {
        public struct CallbackContext
        {
            readonly InputActionPhase phase;
            readonly object value;

            public CallbackContext(InputActionPhase phase, object value)
            {
                this.phase = phase;
                this.value = value;
            }

            public bool started => phase == InputActionPhase.Started;
            public T ReadValue<T>() where T : struct => (T)value;
        }
    }

    public class Mouse
    {
        public static Mouse current = new Mouse();
        public Vector2Control position = new Vector2Control();
    }

    public class Vector2Control
    {
        public Vector2 value;

        public Vector2 ReadValue() => value;
    }
}
