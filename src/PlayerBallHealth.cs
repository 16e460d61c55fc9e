/*
 * Counts the player's losses in the static destroyCount, which is shared by all instances and kept
 * across scene loads. Each entry into a Destroy, Destroy_b or Destroy_c trigger adds one, unless
 * ZankiMugen.getMugenOnOff returns true, and then updates playerIcons and the ZankiImage objects.
 * From the third loss on, time is slowed, the stop buttons are hidden, audio and screen fades are
 * started, and GameOverScene is loaded through two chained Invokes. PlayerPlus takes one loss
 * back, floored at DOWM_LIMIT.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerBallHealth : MonoBehaviour
{

    public static int destroyCount;/*撃破数*/
    public GameObject[] playerIcons;/*プレイヤーアイコン*/
    /// <summary>
    /// This field is never assigned, so it keeps the int default of 0, which is the lowest count
    /// PlayerPlus allows.
    /// </summary>
    private int DOWM_LIMIT;
    private FadeOutManager fade;
    private ZankiInfo1 zanki1;
    private ZankiInfo1 zanki2;
    private ZankiInfo2 zankiRed;
    private AudioSource gameoverSE;
    private AudioFade af;
    private bool zankiMugen;

    private GameObject stopUI1;
    private GameObject stopUI2;

    // Start is called before the first frame update
    void Start()
    {
        AudioSource[] audioSource = GetComponents<AudioSource>();
        // The game-over sound is the third AudioSource, so this object needs at least three.
        gameoverSE = audioSource[2];
    }

    // Update is called once per frame
    void Update()
    {
        // These lookups run every frame, so the trigger handler uses objects found in the current
        // scene. All four named objects must exist.
        fade = GameObject.Find("FadeOutPanel_Black").GetComponent<FadeOutManager>();
        zanki1 = GameObject.Find("ZankiImage1").GetComponent<ZankiInfo1>();
        zanki2 = GameObject.Find("ZankiImage2").GetComponent<ZankiInfo1>();
        zankiRed = GameObject.Find("ZankiImage3").GetComponent<ZankiInfo2>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //リセットコライダー

        if (collision.gameObject.tag == "Destroy" || collision.gameObject.tag == "Destroy_b" || collision.gameObject.tag == "Destroy_c")
        {
            zankiMugen = ZankiMugen.getMugenOnOff();

            if (!zankiMugen)
            {
                destroyCount++;
                UpdatePlayerIcons();

                if (destroyCount <= 2)
                {
                    zanki1.ZankiInfo_On();
                }

                if (destroyCount == 2)
                {
                    zankiRed.ZankiInfo_RedOn();
                }

                if (destroyCount > 2)
                {
                    // Invoke runs on scaled time. At a scale of 0.01, the 0.05 s delay takes about
                    // 5 real seconds, and the following 0.01 s delay takes about 1 more; the fades
                    // run during this time.
                    Time.timeScale = 0.01f;

                    stopUI1 = GameObject.Find("StopButtonCanvas1");
                    stopUI1.SetActive(false);

                    stopUI2 = GameObject.Find("StopButtonCanvas2");
                    stopUI2.SetActive(false);

                    //ゲームオーバーSEを再生
                    gameoverSE.PlayOneShot(gameoverSE.clip);

                    //BGMをさげる
                    af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
                    af.AudioFadeOut();

                    //フェードアウト処理
                    fade.StartFadeOut(0.5f);

                    //ゲームオーバーに移行
                    Invoke("GameOverChange1", 0.05f);
                }
            }
        }
    }

    //アイコン表示（撃破数に応じて表示を切り替える）
    private void UpdatePlayerIcons()
    {
        for(int i = 0; i < playerIcons.Length; i++)
        {
            // Icon i stays visible while destroyCount is at most i. For example, with 3 icons and
            // one loss, icon 0 hides and icons 1 and 2 stay shown.
            if(destroyCount <= i)
            {
                playerIcons[i].SetActive(true);
            }
            else
            {
                playerIcons[i].SetActive(false);
            }
        }
    }

    private void GameOverChange1()
    {
        //ゲームオーバーに移行
        Invoke("GameOverChange2", 0.01f);
    }
    
    private void GameOverChange2()
    {
        destroyCount = 0;

        // The scene switch takes effect after this frame, so the stop canvases found earlier still
        // exist to be re-enabled. timeScale is global, so it has to return to 1 before the next
        // scene runs.
        SceneManager.LoadScene("GameOverScene");

        stopUI1.SetActive(true);
        stopUI2.SetActive(true);


        Time.timeScale = 1f;
    }

    // ＰＬＵＳアイテム
    public void PlayerPlus()
    {
        destroyCount--;

        // Example: at a count of 0, the decrement gives -1, which is set back to 0, and the method
        // returns without touching the icons or ZankiImage objects.
        if (destroyCount < DOWM_LIMIT)
        {
            destroyCount = DOWM_LIMIT;

            return;
        }

        UpdatePlayerIcons();

        zanki2.ZankiInfo_On();
        zankiRed.ZankiInfo_RedOff();
    }

    public static int getDestroyCount()
    {
        return destroyCount;
    }

    public void DestroyCountReset()//リセット
    {
        destroyCount = 0;
    }
}
