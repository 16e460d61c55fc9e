/*
 * Plays two sounds from this object: the first AudioSource's clip immediately and the second's 2.5
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EncountEventSE : MonoBehaviour
{
    AudioSource SE1;
    AudioSource SE2;

    // Start is called before the first frame update
    void Start()
    {
     // Requires at least two AudioSource components, which are taken in component order.
     AudioSource[] SE = GetComponents<AudioSource>();
     SE1 = SE[0];
     SE2 = SE[1];

     StartCoroutine(SE_Start(0));
    }

    IEnumerator SE_Start(float duration)
    {
     SE1.PlayOneShot(SE1.clip);

     yield return new WaitForSeconds(2.5f);

     SE2.PlayOneShot(SE2.clip);

    }
}
