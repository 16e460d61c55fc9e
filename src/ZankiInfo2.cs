/*
 * Fades this Image in and out on request. ZankiInfo_RedOn enables it and raises alpha toward 1,
 * and ZankiInfo_RedOff lowers alpha toward 0 and then disables it. Both change alpha by 1 per
 * second of scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZankiInfo2 : MonoBehaviour
{
    private Image zankiPanel;
    /// <summary>
    /// Both coroutines share this copy, so each fade starts from where the last one stopped.
    /// </summary>
    private Color spriteColor;
    private float alphaControlTime = 1f;



    // Start is called before the first frame update
    void Start()
    {
        zankiPanel = GetComponent<Image>();
        spriteColor = zankiPanel.color;    
    }

    public void ZankiInfo_RedOn()
    {
        StartCoroutine(fadeStart1(0f));
    }

    private IEnumerator fadeStart1(float duration)
    {
        zankiPanel.enabled = true;

        yield return new WaitForSecondsRealtime(0f);

        // Alpha can overshoot slightly, e.g. 0.99 + 0.0167 = 1.0067, and RedOff then starts from
        // that value.
        while(spriteColor.a < 1)
        {
            spriteColor.a += Time.deltaTime * alphaControlTime;
            zankiPanel.color = new Color(spriteColor.r,spriteColor.g,spriteColor.b,spriteColor.a);
            yield return null;
        }
    }





    public void ZankiInfo_RedOff()
    {
        StartCoroutine(fadeStart2(0f));
    }

    private IEnumerator fadeStart2(float duration)
    {

        yield return new WaitForSecondsRealtime(0f);

        while(spriteColor.a > 0)
        {
            spriteColor.a -= Time.deltaTime * alphaControlTime;
            zankiPanel.color = new Color(spriteColor.r,spriteColor.g,spriteColor.b,spriteColor.a);
            yield return null;
        }

        // The Image is hidden only after alpha reaches 0 or below.
        zankiPanel.enabled = false;
    }
}
