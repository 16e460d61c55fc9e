/*
 * Fades a full-opacity UI image to transparent over half a second when the scene starts, then
 * disables the image so it stops drawing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeInManager : MonoBehaviour
{
    [SerializeField]
    private Image Background = null;

    void Start()
    {
        Background.canvasRenderer.SetAlpha(1);
        StartCoroutine(StartFadeIn(0.5f));//この場合は、0.5秒で透明になる。
    }

    void Update()
    {

    }

    private IEnumerator StartFadeIn(float duration)
    {
        Background.enabled = true;
        Background.CrossFadeAlpha(0, duration, false);
        // This is scaled time, so a lowered timeScale stretches this wait.
        yield return new WaitForSeconds(0.5f);
        Background.enabled = false;
    }
}
