/*
 * Plays four AudioSource clips on this object once, as a timed sequence started from Start. They
 * play at 0 s, 0.1 s, 1.5 s and 5.05 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossWinSE : MonoBehaviour
{
    AudioSource SE1;
    AudioSource SE2;
    AudioSource SE3;
    AudioSource SE4;
    // Start is called before the first frame update
    void Start()
    {
        // Needs at least four AudioSource components here. GetComponents order decides which clip
        // plays at each step.
        var sounds = GetComponents<AudioSource>();
        SE1 = sounds[0];
        SE2 = sounds[1];
        SE3 = sounds[2];
        SE4 = sounds[3];
        StartCoroutine(SE_Start(0f));
    }

    private IEnumerator SE_Start(float duration)
    {
        SE1.PlayOneShot(SE1.clip);   //トランペット

        yield return new WaitForSeconds(0.1f);

        SE2.PlayOneShot(SE2.clip);   //歓声

        yield return new WaitForSeconds(1.4f);

        SE3.PlayOneShot(SE3.clip);   //拍手

        yield return new WaitForSeconds(3.55f);

        SE4.PlayOneShot(SE4.clip);   //トランペット
    }
}
