/*
 * Ends play and loads GameOverScene from the action button, Enter or a tap. The first press
 * through OnSpecial1 or OnKB_GameEnd runs OnClick and clears One, so later presses are ignored.
 * OnClick hides the restart object, fades two panels to opaque, plays the tap sound and starts a
 * coroutine that fades the audio and then switches scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverButton : MonoBehaviour

{
    private FadeOutManager fade=null;
    private FadeOutManager fade2=null;
    private AudioFade af = null;
    private AudioSource tapSE;
    /// <summary>
    /// Set true in Start; only the two input handlers read and clear it, and OnClick itself does
    /// not check it.
    /// </summary>
    private bool One = false;
    public GameObject gameReScript;
    private PlayerBallHealth desReset;
    private UnityEngine.InputSystem.InputAction gameover_bt;
    private UnityEngine.InputSystem.InputAction gameover_kb;
    
    void Start()
    {
        One = true;
        desReset = GameObject.Find("PlayerBall").GetComponent<PlayerBallHealth>();
        this.gameObject.GetComponent<UnityEngine.InputSystem.PlayerInput>();
    }

    //アクションボタン入力
    public void OnSpecial1()
    {
        if (One==true)
        {
            OnClick();
            One = false;
        }
    }

    //Enter入力
    public void OnKB_GameEnd()
    {
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    //ボタンタップ(PC操作)
    public void OnClick()
    {
        fade = GameObject.Find("FadeOutPanel_Black").GetComponent<FadeOutManager>();
        fade2 = GameObject.Find("GameOver_FadeOutPanel").GetComponent<FadeOutManager>();
        tapSE = GetComponent<AudioSource>();
        // Hides the restart choice so it cannot be pressed while this transition runs.
        this.gameReScript.SetActive(false);
        fade.StartFadeOut(0.5f);
        fade2.StartFadeOut(0.5f);
        tapSE.PlayOneShot(tapSE.clip);
        StartCoroutine(GameOverMove(0f));
    }
    
    //ゲームオーバーに移行
    private IEnumerator GameOverMove(float duration)
    {
        af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
        af.AudioFadeOut();

        // Uses real time because a trigger may have left timeScale at 0.01, where a scaled 0.5
        // second wait would last about 50 seconds.
        yield return new WaitForSecondsRealtime(0.5f);//リスポーン後に動きが発生しないようにする
        desReset.DestroyCountReset();
        SceneManager.LoadScene("GameOverScene");
        // LoadScene only takes effect later, so this line still runs and the new scene starts at
        // normal speed.
        Time.timeScale = 1;//ゲームオーバー後は動きが発生させる
    }
}
