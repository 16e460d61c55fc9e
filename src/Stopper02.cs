/*
 * Cycles a sprite between shown and hidden forever. It first stays visible for 14 seconds and
 * fades out in about a second. It then repeats: wait respawnTime hidden, fade back in, hold for 13
 * seconds, fade out again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stopper02 : MonoBehaviour
{

    public GameObject stopperGraf;

    private float alphaControlTime = 1.0f;

    public float respawnTime = 17.0f;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StopperStart(0));
    }

    IEnumerator StopperStart(float duration)
    {

        // This single local color carries alpha through every cycle, so each fade starts where the
        // previous one ended, possibly a little past 0 or 1.
        Color spriteColor = stopperGraf.GetComponent<SpriteRenderer>().color;

        //点滅の待機時間
        yield return new WaitForSeconds(14.0f);

        while (spriteColor.a > 0.0f)
        {
            spriteColor.a -= Time.deltaTime * alphaControlTime;
            stopperGraf.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a);

            yield return null;
        }

        stopperGraf.SetActive(false);

        // Example with the default respawnTime of 17: each cycle is about 17 s hidden, 1 s fading
        // in, 13 s held and 1 s fading out, roughly 32 seconds in all.
        while (true)
        {
            //復活するまでの待機時間
            yield return new WaitForSeconds(respawnTime);

            stopperGraf.SetActive(true);

            //点滅
            while (spriteColor.a < 1.0f)
            {
                spriteColor.a += Time.deltaTime * alphaControlTime;
                stopperGraf.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a);

                yield return null;
            }

            yield return new WaitForSeconds(13.0f);

            while (spriteColor.a > 0.0f)
            {
                spriteColor.a -= Time.deltaTime * alphaControlTime;
                stopperGraf.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a);

                yield return null;
            }

            stopperGraf.SetActive(false);
        }
    }
}
