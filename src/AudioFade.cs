/*
 * Fades this object's AudioSource in or out one step per frame in coroutines started by the public
 * methods; Start must run first to fetch the source.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioFade : MonoBehaviour
{
    private void Start()
    {
        bgm = GetComponent<AudioSource>();
    }

    public void AudioFadeIn()
    {
        StartCoroutine(Fadein());
    }

    public void AudioFadeOut()
    {
        StartCoroutine(Fadeout());
    }
    IEnumerator Fadein()
    {
        bgm.enabled = true;

        while (volumeIn < 100)
        {
            // Volume is volumeIn divided by volumeSpeed_fadeIn; with the default 200 it climbs
            // from 0 to 0.495 over 100 frames before being set to 1.
            bgm.volume = (float)volumeIn / volumeSpeed_fadeIn;
            yield return null;
            volumeIn++;
        }

        bgm.volume = 1.0f;

        yield break;
    }
    IEnumerator Fadeout()
    {
        while (volumeOut > 0)
        {
            bgm.volume = (float)volumeOut / volumeSpeed_fadeOut;
            yield return null;
            volumeOut--;
        }

        bgm.volume = 0.0f;
        bgm.enabled = false;

        yield break;
    }

    private int volumeIn;
    private int volumeOut = 100;
    public int volumeSpeed_fadeIn = 200;
    public int volumeSpeed_fadeOut = 200;
    private AudioSource bgm;
}
