// Stand-in for Unity's Input System package: an actions asset read from its JSON, and PlayerInput
// holding the asset the scene gives it; the host sets the actions' values, and a press sends
// On<ActionName> to the object's scripts (Send Messages).
using System;
using System.Collections.Generic;
using System.Text.Json;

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

        // Every action of every map in the asset's JSON, by name.
        public static InputActionAsset FromJson(string json)
        {
            InputActionAsset asset = new InputActionAsset();
            using JsonDocument doc = JsonDocument.Parse(json);
            foreach (JsonElement map in doc.RootElement.GetProperty("maps").EnumerateArray())
            {
                foreach (JsonElement action in map.GetProperty("actions").EnumerateArray())
                {
                    string name = action.GetProperty("name").GetString();
                    asset.actions[name] = new InputAction(name);
                }
            }
            return asset;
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
        // The asset the scene assigns; none until then.
        [NonSerialized] private InputActionAsset asset;

        public InputActionAsset actions
        {
            get { return asset; }
            set { asset = value; }
        }
    }
}
