// Stand-in for Unity's Input System package: PlayerInput with the game's named actions, whose
// values the host sets; a press sends On<ActionName> to the object's scripts (Send Messages).
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private readonly string name;
        internal Vector2 value;

        internal InputAction(string name)
        {
            this.name = name;
        }

        // 1 while pressed for a button, or the Vector2 the host set.
        public T ReadValue<T>() where T : struct
        {
            if (typeof(T) == typeof(Vector2)) return (T)(object)value;
            if (typeof(T) == typeof(float)) return (T)(object)value.x;
            throw new InvalidOperationException("ReadValue<" + typeof(T).Name + "> is not read from " + name);
        }
    }

    public class InputActionAsset
    {
        private readonly Dictionary<string, InputAction> actions = new Dictionary<string, InputAction>();

        internal InputActionAsset(IEnumerable<string> names)
        {
            foreach (string name in names) actions[name] = new InputAction(name);
        }

        // An action the asset lacks throws, as the engine does.
        public InputAction this[string actionNameOrId]
        {
            get
            {
                if (!actions.TryGetValue(actionNameOrId, out InputAction action))
                    throw new KeyNotFoundException("Cannot find action '" + actionNameOrId + "'");
                return action;
            }
        }
    }

    public class PlayerInput : Behaviour
    {
        // The game's action asset.
        internal static readonly string[] ActionNames =
        {
            "L_Flipper", "R_Flipper", "Action", "KB_Fire", "Move", "Stop", "KB_Stop", "Special1", "Special2",
            "L1", "R1", "KB_Back", "KB_Collection", "KB_Credit", "KB_GameEnd", "KB_GameStart",
        };

        [NonSerialized] private InputActionAsset asset = new InputActionAsset(ActionNames);

        public InputActionAsset actions
        {
            get { return asset; }
        }
    }
}
