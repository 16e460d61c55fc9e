// Stand-in for Unity UI (Image, CanvasRenderer, Slider, Button, Toggle), UnityEngine.SceneManagement
// (SceneManager.LoadScene records the scene's name) and the namespaces UnityEngine.EventSystems and
// UnityEngine.Rendering, which the scripts only name in a `using`.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class CanvasRenderer
    {
        private float alpha = 1f;

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
        }

        public float GetAlpha()
        {
            return alpha;
        }
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        [NonSerialized] public readonly CanvasRenderer canvasRenderer = new CanvasRenderer();

        // Moves canvasRenderer's alpha to the target over the duration, in unscaled time when
        // ignoreTimeScale is true, else scaled.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            float from = canvasRenderer.GetAlpha();
            float elapsed = 0f;
            Engine.AddTween(this, "alpha", realDelta =>
            {
                elapsed += ignoreTimeScale ? realDelta : realDelta * Time.timeScale;
                float t = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
                canvasRenderer.SetAlpha(from + (alpha - from) * t);
                return t < 1f;
            });
        }
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1f;
        public float value;
    }

    public class Button : Behaviour
    {
    }

    public class Toggle : Behaviour
    {
        public class ToggleEvent
        {
            private readonly List<Action<bool>> listeners = new List<Action<bool>>();

            public void AddListener(Action<bool> call)
            {
                listeners.Add(call);
            }

            internal void Invoke(bool value)
            {
                foreach (Action<bool> call in listeners.ToArray()) call(value);
            }
        }

        private bool on;
        [NonSerialized] public ToggleEvent onValueChanged = new ToggleEvent();

        // A new value raises onValueChanged.
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Scenes are not written: only the name is recorded as the active scene's.
        public static void LoadScene(string sceneName)
        {
            Engine.activeScene = sceneName;
            Engine.loadedScenes.Add(sceneName);
        }
    }
}

namespace UnityEngine.EventSystems
{
    internal class Marker
    {
    }
}

namespace UnityEngine.Rendering
{
    internal class Marker
    {
    }
}
