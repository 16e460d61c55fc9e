/*
 * Shows this Image, waits 1.5 s of real time, then fades its alpha out in scaled time and hides
 * it. ZankiInfo_On starts the sequence, and spriteColor, copied in Start, is the working colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZankiInfo1 : MonoBehaviour
{
    private Image zankiPanel;
    private Color spriteColor;
    private float alphaControlTime = 2f;



    // Start is called before the first frame update
    void Start()
    {
        zankiPanel = GetComponent<Image>();
        spriteColor = zankiPanel.color;    
    }

    public void ZankiInfo_On()
    {
        StartCoroutine(zankiInfoStart(0f));
    }

    private IEnumerator zankiInfoStart(float duration)
    {
        zankiPanel.enabled = true;

        yield return new WaitForSecondsRealtime(1.5f);

        while(spriteColor.a > 0)
        {
            // At 2 per second from alpha 1, the fade takes about 0.5 s, e.g. 0.033 per frame at 60
            // fps.
            spriteColor.a -= Time.deltaTime * alphaControlTime;
            zankiPanel.color = new Color(spriteColor.r,spriteColor.g,spriteColor.b,spriteColor.a);
            yield return null;
        }

        zankiPanel.enabled = false;

        // Alpha ends slightly below 0. A single +1 lifts it, e.g. -0.02 to 0.98, and that value is
        // kept for the next run.
        while(spriteColor.a < 0)
        {
            spriteColor.a += 1;
            zankiPanel.color = new Color(spriteColor.r,spriteColor.g,spriteColor.b,spriteColor.a);
            yield return null;
        }

        

    }
}
