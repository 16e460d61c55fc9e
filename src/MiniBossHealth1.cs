/*
 * Counts down a mini-boss's hit points on collisions with Player, SubPlayer, PlayerFireball or
 * Bomb objects and, at zero, plays a staged exit: time slows to a tenth, flipper controls and stop
 * buttons are disabled, audio fades, and a chain of delayed calls fades the screen, restores time
 * and loads the boss battle scene. Objects switched off for the exit are kept in fields so they
 * can be switched back on later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MiniBossHealth1 : MonoBehaviour
{

    // 敵
    public GameObject enemy;
    private GameObject parent; /*親の設定*/
    public int enemyHP; //エネミーの体力

    public Slider hpSlider; //エネミーの体力スライダー

    // 自分のコライダー取得
    private Collider2D enemyColl;
    // 経過時間
    private float totalTime;
    // 落下にかかる時間
    private float timeToFall = 3f;

    private BossWarp_On warp; //ワープ判定オンオフ用

    public GameObject deathEffPrefab; //deathEffの場所を指定
    private GameObject deathEff;
    public Vector3 deEf_scale = new Vector3(1, 1, 1); //deathEffのサイズ指定用

    private AudioFade af; //音フェードアウト用
    private FadeOutManager fade; //画面フェードアウト用

    private PlayerBallPosition pbp; //プレイヤーボールポジション用

    private BossWin_Exit_Block_On bwebOn; //脱出ブロックオンオフ

    /* 以下フリッパー操作不可関連 */
    private GameObject stopUI1; //フリッパーストップUIストップ用
    private GameObject stopUI2; //フリッパーストップUIストップ用

    /// <summary>
    /// Filled at death; GameObject.FindGameObjectsWithTag returns only active objects, so these
    /// arrays are what let BossDestry3 reactivate the flippers it hid.
    /// </summary>
    private GameObject[] FLC; //左フリッパーコライダー取得用
    private GameObject[] FRC; //右フリッパーコライダー取得用

    // Start is called before the first frame update
    void Start()
    {
        parent = transform.root.gameObject;
        pbp = GameObject.Find("PlayerBall").GetComponent<PlayerBallPosition>();
        enemyColl = GetComponent<Collider2D>();
        fade = GameObject.Find("FadeOutPanel_White").GetComponent<FadeOutManager>();
        bwebOn = GameObject.Find("Win_Exit_Block").GetComponent<BossWin_Exit_Block_On>();

        // sliderの上限値設定。ゲームオブジェクトがもっているenemyHPの値にする
        hpSlider.maxValue = enemyHP;
        // 現在の値
        hpSlider.value = enemyHP;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer" || collision.gameObject.tag == "PlayerFireball" || collision.gameObject.tag == "Bomb")
        {  //プレイヤーもしくはサブプレイヤーまたはプレイヤーファイアボールまたはボムと衝突したら
            enemyHP--;
            hpSlider.value = enemyHP;
            // Death needs exactly zero; a starting HP of zero or less never reaches it.
            if (enemyHP == 0)
            {
                Time.timeScale = 0.1f;　//演出用
                bwebOn.BossExitBlockOn(); //脱出ブロックオン
                // Both canvases must be active at this moment, because GameObject.Find does not
                // return inactive objects and a missing one makes SetActive throw.
                stopUI1 = GameObject.Find("StopButtonCanvas1"); //フリッパーストップ用UIの取得
                stopUI1.SetActive(false); //ストップUI非表示化
                stopUI2 = GameObject.Find("StopButtonCanvas2"); //停止用UIの取得
                stopUI2.SetActive(false); //ストップUI非表示化

                FLC = GameObject.FindGameObjectsWithTag("Flipper_L");　//フリッパーコライダーの取得
                foreach(GameObject FillC in FLC)
                {
                    FillC.SetActive(false); //コライダー非表示化
                }

                FRC = GameObject.FindGameObjectsWithTag("Flipper_R"); //フリッパーコライダーの取得
                foreach(GameObject FRillC in FRC)
                {
                    FRillC.SetActive(false); //コライダー非表示化
                }

                af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>(); //Audioタグの取得
                af.AudioFadeOut(); //音フェードアウト実行
                enemyColl.enabled = false; //エネミーコライダー非表示
                deathEffPrefab.transform.localScale = deEf_scale;
                deathEff = (GameObject)Instantiate(deathEffPrefab, this.transform.position, Quaternion.identity); //deathEffの生成
                Destroy(deathEff, deathEffPrefab.GetComponent<ParticleSystem>().main.duration); //deathEffの消滅
                // Invoke uses scaled time, so at a time scale of 0.1 the 0.1, 0.2 and 0.2 second
                // steps through BossDestry1 to BossDestry3 take about 1, 2 and 2 real seconds,
                // about 5 in all.
                Invoke("BossDestry1", 0.1f);
            }

        }
    }


    private void BossDestry1()
    {
        Invoke("BossDestry2", 0.2f);
    }

    private void BossDestry2()
    { //背景の白消滅とボス戦場背景へのシーン移行
        fade.StartFadeOut(0.5f);
        Invoke("BossDestry3", 0.2f);
    }

    /// <summary>
    /// SceneManager.LoadScene finishes on a later frame, so the lines after it still run in this
    /// scene and re-show the UI and flippers kept in the fields.
    /// </summary>
    private void BossDestry3()
    {
        Time.timeScale = 1.0f; //タイムスケール正常化
        parent.SetActive(false); //敵自身(この2行)消滅
        pbp.Boss_MiniToBig(); //プレイヤーボール位置大ボス用
        SceneManager.LoadScene("BossBattle_a_Scene"); //ボスステージシーンへ移行
        stopUI1.SetActive(true); //フリッパーストップUI再表示
        stopUI2.SetActive(true); //フリッパーストップUI再表示
        foreach (GameObject FillC in FLC)
        {
            FillC.SetActive(true); //フリッパーコライダーの再表示
        }
        foreach (GameObject FRillC in FRC)
        {
            FRillC.SetActive(true); //フリッパーコライダーの再表示
        }
    }



    // 衝突している間、呼ばれ続ける
    private void OnCollisionStay2D(Collision2D collision)
    {
        // Only the Player tag adds contact time, and the total carries across separate touches;
        // after 3 seconds the collider goes off and throughOff restores it 2 seconds later.
        if (collision.gameObject.tag == "Player")
        {
            // 経過時間を足す
            totalTime += Time.deltaTime;

            if (totalTime >= timeToFall)
            {  //プレイヤーとの接触が指定時間以上経過したら敵の当たり判定を消滅
                enemyColl.enabled = false;

                Debug.Log("オフ");
                // すり抜け判定を一定時間後にオフにするメソッド

                Invoke("throughOff", 2f);
            }
        }
    }

    private void throughOff()
    { //敵の当たり判定を戻す
        // Clears the accumulated contact time along with re-enabling the collider.
        totalTime = 0f;
        enemyColl.enabled = true;

        Debug.Log("オン");

    }

}
