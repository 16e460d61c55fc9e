/*
 * Counts hits on a mini boss and, when its HP runs out, plays a timed defeat sequence that ends by
 * loading BossBattle_b_Scene. Start caches scene objects found by name and fills the HP slider.
 * OnCollisionEnter2D lowers HP, and on the last hit it slows time, hides the pause canvases and
 * flippers, fades the music and spawns the death effect. Invoke then chains the three BossDestry
 * steps, and the last one restores everything. A separate contact timer briefly turns off the
 * collider when the player stays on it too long.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MiniBossHealth2 : MonoBehaviour
{
    // 親オブジェクトです
    public GameObject enemy;
    // ボスの親オブジェクトです
    private GameObject parent;
    // ボスの体力です
    public int enemyHP;
    // ボスの体力ゲージが入ります
    public Slider hpSlider;
    // 衝突判定を無効にします
    private Collider2D enemyColl;
    // 落下までの時間計算に使用します
    private float totalTime;
    // 自動操作開始の判定です
    private BossWarp_On warp;
    // 死亡エフェクトのプレハブです
    public GameObject deathEffPrefab;
    // 死亡エフェクトです
    private GameObject deathEff;
    // BGMのフェードアウト機能です
    private AudioFade af;
    // シーン移動のフェードアウトです
    private FadeOutManager fade;
    // プレイヤー座標です
    private PlayerBallPosition pbp;
    // 出口ゲートです
    private BossWin_Exit_Block_On bwebOn;
    // ポーズ画面
    private GameObject stopUI1;
    /// <summary>
    /// These are filled in only on defeat and kept so that BossDestry3 can switch the same objects
    /// back on.
    /// </summary>
    private GameObject stopUI2;
    // フリッパー1
    private GameObject[] FLC;
    private GameObject[] FRC;
    // 落下までの時間
    private float timeToFall = 3f;

    // 死亡時のエフェクトの大きさ
    public Vector3 deEf_scale = new Vector3(1, 1, 1);

    void Start()
    {
        // 親要素を取得します
        parent = transform.root.gameObject;
        // プレイヤーを取得します
        pbp = GameObject.Find("PlayerBall").GetComponent<PlayerBallPosition>();
        // 衝突判定の取得をします
        enemyColl = GetComponent<Collider2D>();
        // フェードアウトをします
        fade = GameObject.Find("FadeOutPanel_White").GetComponent<FadeOutManager>();
        // ゲートの取得をします
        bwebOn = GameObject.Find("Win_Exit_Block").GetComponent<BossWin_Exit_Block_On>();
        // 初期HPを入れてあげます
        hpSlider.maxValue = enemyHP;
        // Max and value start equal, so the bar shows full health, and each hit later lowers value
        // by one.
        hpSlider.value = enemyHP;
    }

    /// <summary>
    /// Every contact with one of these tags costs exactly one HP. The death branch tests for
    /// exactly zero and turns the collider off inside it, so the sequence starts once.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        // プレイヤー、フレンド、キック、ボム　に衝突をした時はＨＰを減らします
        if (collision.gameObject.tag == "Player" ||
            collision.gameObject.tag == "SubPlayer" ||
                collision.gameObject.tag == "PlayerFireball" ||
                    collision.gameObject.tag == "Bomb")
        {
            // HPを減らします
            enemyHP--;
            // HPゲージに反映をします
            hpSlider.value = enemyHP;
            // HPが０の場合に
            if (enemyHP == 0)
            {
                // At one tenth speed, each scaled Invoke delay below lasts ten times longer in
                // real time: 0.1 + 0.2 + 0.2 = 0.5 scaled seconds, or about 5 real seconds, before
                // BossDestry3 runs.
                Time.timeScale = 0.1f;
                // チュートリアルの退出ゲートをオンにします
                bwebOn.BossExitBlockOn();
                // ポーズボタンをオフにします
                stopUI1 = GameObject.Find("StopButtonCanvas1");
                stopUI1.SetActive(false);
                stopUI2 = GameObject.Find("StopButtonCanvas2");
                stopUI2.SetActive(false);
                // ソコのフリッパーをオフにします
                FLC = GameObject.FindGameObjectsWithTag("Flipper_L");
                // The arrays are kept in fields because tag searches do not return inactive
                // objects, so BossDestry3 could not find these flippers again once they are
                // hidden.
                FRC = GameObject.FindGameObjectsWithTag("Flipper_R");
                foreach (var f in FLC)
                {
                    f.SetActive(false);
                }
                foreach (var f in FRC)
                {
                    f.SetActive(false);
                }
                // BGMをフェードアウトさせます
                af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
                af.AudioFadeOut();
                // 衝突判定をオフにします
                enemyColl.enabled = false;
                // エフェクトの大きさ調整です
                deathEffPrefab.transform.localScale = deEf_scale;
                // 爆発エフェクトをインスタンス化
                deathEff = Instantiate(deathEffPrefab, transform.position, Quaternion.identity);
                // エフェクトの再生時間を取得してインスタンスを削除
                Destroy(deathEff, deathEffPrefab.GetComponent<ParticleSystem>().main.duration);
                // 死亡までの処理コール
                Invoke("BossDestry1", 0.1f);
            }
        }
    }

    /// <summary>
    /// This step only adds another scaled delay before the fade starts.
    /// </summary>
    void BossDestry1()
    {
        Invoke("BossDestry2", 0.2f);
    }

    void BossDestry2()
    {
        fade.StartFadeOut(0.5f);
        Invoke("BossDestry3", 0.2f);
    }

    /// <summary>
    /// Time is restored before the load so the next scene runs at normal speed. The calls after
    /// LoadScene still run, because a single-mode load completes in a later frame.
    /// </summary>
    void BossDestry3()
    {
        // 時間の流れを元に戻します
        Time.timeScale = 1;
        // 親オブジェクトを無効にします
        parent.SetActive(false);
        // プレイヤーの座標を一つ上の階層に変えます
        pbp.Boss_MiniToBig();
        // 次のシーンに移動をします
        SceneManager.LoadScene("BossBattle_b_Scene");
        // ポーズボタンをオンにします
        stopUI1.SetActive(true);
        stopUI2.SetActive(true);
        // フリッパーをオンにします
        foreach (var f in FLC)
        {
            f.SetActive(true);
        }
        foreach (var f in FRC)
        {
            f.SetActive(true);
        }
    }

    /// <summary>
    /// Inside physics callbacks Time.deltaTime gives the fixed step, so with a 0.02 s step about
    /// 150 consecutive contact calls reach the 3 s limit.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision)
    {
        // プレイヤーが接触をしたままの状態が続くと
        if (collision.gameObject.tag == "Player")
        {
            // 秒数のカウント開始
            totalTime += Time.deltaTime;
            // Turning off the collider ends the contact, so this branch stops firing until
            // throughOff resets the count and turns the collider back on 2 scaled seconds later.
            if (totalTime >= timeToFall)
            {
                // 衝突判定をオフにして
                enemyColl.enabled = false;
                Debug.Log("オフ");
                // 指定時間経過したらオンにします
                Invoke("throughOff", 2.0f);
            }
        }
    }

    void throughOff()
    {
        // 秒数のカウントをリセット
        totalTime = 0;
        // 衝突判定をオン
        enemyColl.enabled = true;
        Debug.Log("オン");
    }
}
