/*
 * Keeps a UI image hidden and transparent until StartFadeOut enables it and fades it to opaque in
 * unscaled time, so a slowed timeScale does not stall the fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOutManager : MonoBehaviour
{
    [SerializeField]
    private Image Background = null;

    void Start()
    {
        Background.canvasRenderer.SetAlpha(0);
        Background.enabled = false;
    }

    void Update()
    {

    }

    public void StartFadeOut(float duration)
    {
        Background.enabled = true;
        Background.CrossFadeAlpha(1, duration, true);
    }
}
