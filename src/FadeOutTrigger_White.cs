/*
 * Slows time and fades in the white panel when a collider tagged Player enters this 2D trigger.
 */
using UnityEngine;

public class FadeOutTrigger_White : MonoBehaviour
{
    private FadeOutManager fade = null;

    void Start()
    {
        fade = GameObject.Find("FadeOutPanel_White").GetComponent<FadeOutManager>();
    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Time.timeScale = 0.01f;//フェード後に動きが発生しないようにする。
            // This still ends in 0.5 real seconds because FadeOutManager fades in unscaled time.
            fade.StartFadeOut(0.5f);
        }
    }
}
