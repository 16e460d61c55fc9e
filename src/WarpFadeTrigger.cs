/*
 * When a Player-tagged object enters this trigger, it sets timeScale to 0.01 and chains the warp
 * overlay: fade to black, fade back in, then hide, each step 0.3 s apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarpFadeTrigger : MonoBehaviour
{
    WarpFadeManager fade;

    void Start()
    {
        fade = GameObject.Find("FadeOutPanel_Warpfade").GetComponent<WarpFadeManager>();
    }

    void Update()
    {
        
    }

    //ワープ時バックグラウンド暗転処理
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Time.timeScale = 0.01f;
            fade.StartWarpFadeOut(0.3f);
            // Invoke counts scaled time, so these delays stretch while timeScale stays lowered.
            Invoke("FadeIn",0.3f);
        }
    }

    void FadeIn()
    {
        fade.StartWarpFadeIn(0.3f);
        Invoke("Stop",0.3f);
    }

    void Stop()
    {
        fade.BackgroundStop();
    }


    
    
}
