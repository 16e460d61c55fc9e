/*
 * Fades a full-screen Image overlay. Fade-out sets alpha to 0 and cross-fades to opaque ignoring
 * time scale. Fade-in cross-fades to clear using scaled time, and BackgroundStop hides the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarpFadeManager : MonoBehaviour
{
    [SerializeField]
    private Image Background;

    void Start()
    {
        Background.enabled = false;
    }

    void Update()
    {
        
    }

    //ワープ時バックグラウンド暗転
    public void StartWarpFadeOut(float duration)
    {
        // Resetting alpha first makes the fade-out start from clear each time.
        Background.canvasRenderer.SetAlpha(0f);
        Background.enabled = true;
        Background.CrossFadeAlpha(1f, duration, true);
    }

    public void StartWarpFadeIn(float duration)
    {
        Background.enabled = true;
        Background.CrossFadeAlpha(0f, duration, false);
    }

    public void BackgroundStop()
    {
        Background.enabled = false;
    }
}
