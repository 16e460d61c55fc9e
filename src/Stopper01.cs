/*
 * After waitTime seconds, fades the assigned sprite's alpha out at one unit per second, which
 * takes about one second from fully opaque. It then deactivates the root object for good.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stopper01 : MonoBehaviour
{

    public GameObject stopperGraf;

    private float alphaControlTime = 1.0f;

    public float waitTime = 30.0f;

    private GameObject parent;

    // Start is called before the first frame update
    void Start()
    {
        parent = this.transform.root.gameObject;

        StartCoroutine(StopperStart(0));
    }

    IEnumerator StopperStart(float duration)
    { 
        
        yield return new WaitForSeconds(waitTime);

        // The color is read once, and only its alpha changes afterward. The last step can leave
        // alpha slightly below 0.
        Color spriteColor = stopperGraf.GetComponent<SpriteRenderer>().color;

        while (spriteColor.a > 0.0f)
        {
            spriteColor.a -= Time.deltaTime * alphaControlTime;
            stopperGraf.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a);

            yield return null;
        }

        parent.SetActive(false);
    }
}
