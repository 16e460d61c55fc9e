/*
 * Shows a whole-second countdown from totalTime on this text, ticking after a 1.5 s wait. At zero
 * it slows time to 0.01, hides two stop-button canvases, plays a whistle, and starts a black fade
 * and a music fade. Trial_Out then loads the game-over scene and restores the canvases and time
 * scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class TrialCountDown : MonoBehaviour
{   
    TextMeshProUGUI countText;
    //現状維持時間の設定
    public float totalTime;
    int seconds;
    PlayerBallPosition pbp;

    FadeOutManager fade;

    AudioSource whistleSE;

    //音楽フェード
    AudioFade af;

    PlayerBallHealth pbh;

    GameObject stopUI1;
    GameObject stopUI2;

    // Start is called before the first frame update
    void Start()
    {
        pbp = GameObject.Find("PlayerBall").GetComponent<PlayerBallPosition>();
        pbh = GameObject.Find("PlayerBall").GetComponent<PlayerBallHealth>();
        countText = this.GetComponent<TextMeshProUGUI>();
        whistleSE = this.GetComponent<AudioSource>();
        // Truncates, e.g. 30.7 shows "30".
        seconds = (int)totalTime;
        countText.text = seconds.ToString();
        StartCoroutine(CountDown(0f));
    }

    private IEnumerator CountDown(float duration)
    {
        yield return new WaitForSeconds(1.5f);
        while(totalTime > 0)
        {
            totalTime -= Time.deltaTime;
            // Clamping to exactly 0 ends the loop and makes the equality test below true.
            totalTime = Mathf.Max(totalTime, 0f);

            seconds = (int)totalTime;

            countText.text = seconds.ToString();

            yield return null;

        }

        if (totalTime == 0)
        {
            Time.timeScale = 0.01f;

            stopUI1 = GameObject.Find("StopButtonCanvas1");
            stopUI1.SetActive(false);

            stopUI2 = GameObject.Find("StopButtonCanvas2");
            stopUI2.SetActive(false);
            
            whistleSE.PlayOneShot(whistleSE.clip);

            fade = GameObject.Find("FadeOutPanel_Black").GetComponent<FadeOutManager>();
            fade.StartFadeOut(0.5f);

            af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
            af.AudioFadeOut();

            // Invoke counts scaled time, so at timeScale 0.01 this 0.04 s delay is about 4 s of
            // real time.
            Invoke("Trial_Out", 0.04f);
        }
        
    }

    void Trial_Out()
    {
        pbh.DestroyCountReset();
        SceneManager.LoadScene("GameOverScene");
        // Time.timeScale is global and outlives the scene load, so it is reset to 1 here.
        stopUI1.SetActive(true);
        stopUI2.SetActive(true);
        Time.timeScale = 1f;
    }
}
