/*
 * Plays a pickup banner. PieceGetEffect turns this object's Image on, plays its AudioSource clip
 * once, waits 1.5 s, then fades the image out and turns it off. Start must run first, because it
 * caches the Image, the AudioSource and the starting colour.
 */
using System.Collections;
using System.Collections.Generic; // コレクション（リストなど）を使うために必要
using UnityEngine;
using UnityEngine.UI;

public class PieceGet : MonoBehaviour
{
    Image pGetPanel;
    Color spriteColor;
    AudioSource pGetUpSE;

    /// <summary>
    /// Alpha removed per second during the fade, so from alpha 1 the fade takes about 0.5 s.
    /// </summary>
    float alphaControlTime = 2.0f;

    void Start()
    {
        pGetPanel = GetComponent<Image>();
        pGetUpSE = GetComponent<AudioSource>();
        spriteColor = pGetPanel.color;
    }
    public void PieceGetEffect()
    {
        StartCoroutine(LevelupStart(0));
    }

    IEnumerator LevelupStart(float duration)
    {
        pGetPanel.enabled = true;
        pGetUpSE.PlayOneShot(pGetUpSE.clip);
        // The hold uses unscaled time, while the fade below uses Time.deltaTime and so follows
        // Time.timeScale.
        yield return new WaitForSecondsRealtime(1.5f);

        while (spriteColor.a > 0.0f)
        {
            spriteColor.a = spriteColor.a - Time.deltaTime * alphaControlTime;
            pGetPanel.color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a);
            yield return null;
        }
        pGetPanel.enabled = false;

        // Adds 1 until alpha is no longer negative. A fade that ends at -0.03 leaves 0.97, which
        // becomes the starting alpha of the next call because every call shares spriteColor.
        while (spriteColor.a < 0.0f)
        {
            spriteColor.a = spriteColor.a +1;
            pGetPanel.color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a);
            yield return null;
        }
    }
}
