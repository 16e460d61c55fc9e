/*
 * Tracks a mini boss's HP and, when it reaches zero, runs a slowed, timed defeat sequence that
 * moves the player ball with Boss_MiniToBig2 and loads BossBattle_c_Scene. Hits arrive through
 * OnCollisionEnter2D. The defeat steps are chained by Invoke through BossDestry1, BossDestry2 and
 * BossDestry3, and they share the UI and flipper references stored on defeat. A contact timer in
 * OnCollisionStay2D lets the player fall through after resting on the boss.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MiniBossHealth3 : MonoBehaviour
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
    private GameObject stopUI2;
    // フリッパー1
    private GameObject[] FLC;
    /// <summary>
    /// These hold the flippers hidden on defeat, because inactive objects can no longer be found by
    /// tag when BossDestry3 reactivates them.
    /// </summary>
    private GameObject[] FRC;
    // 落下までの時間
    private float timeToFall = 3f;

    // 死亡時のエフェクトの大きさ
    public Vector3 deEf_scale = new Vector3(1, 1, 1);

    /// <summary>
    /// The named objects must exist in the scene when Start runs, because each lookup is used
    /// directly with no check.
    /// </summary>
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
        hpSlider.value = enemyHP;
    }

    /// <summary>
    /// Only these four tags cost HP, one per contact. HP is compared with exactly zero, and the
    /// collider is disabled in that branch, so the defeat runs once.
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
                // Invoke uses scaled time, so the 0.1 s delay below takes about 1 real second at
                // this speed.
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
                FRC = GameObject.FindGameObjectsWithTag("Flipper_R");
                foreach(var f in FLC)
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
    /// This step adds 0.2 scaled seconds, about 2 real seconds, before the fade.
    /// </summary>
    void BossDestry1()
    {
        Invoke("BossDestry2", 0.2f);
    }

    void BossDestry2()
    {
        // The fade starts while time is still slowed, about 2 real seconds before the scene load.
        fade.StartFadeOut(0.5f);
        Invoke("BossDestry3", 0.2f);
    }

    /// <summary>
    /// Time is restored first so the loaded scene runs at normal speed. The reactivation after
    /// LoadScene still takes effect on the current objects, because the load completes in a later
    /// frame.
    /// </summary>
    void BossDestry3()
    {
        // 時間の流れを元に戻します
        Time.timeScale = 1;
        // 親オブジェクトを無効にします
        parent.SetActive(false);
        // プレイヤーの座標を一つ上の階層に変えます
        pbp.Boss_MiniToBig2();
        // 次のシーンに移動をします
        SceneManager.LoadScene("BossBattle_c_Scene");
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
    /// The timer counts only contact with the Player tag and grows by the fixed step on each
    /// physics callback.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision)
    {
        // プレイヤーが接触をしたままの状態が続くと
        if (collision.gameObject.tag == "Player")
        {
            // 秒数のカウント開始
            totalTime += Time.deltaTime;
            // After 3 accumulated seconds the collider goes off, which ends the contact and stops
            // the timer until throughOff runs.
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

    /// <summary>
    /// The count restarts from zero, so the player needs another full 3 s of contact to pass
    /// through again.
    /// </summary>
    void throughOff()
    {
        // 秒数のカウントをリセット
        totalTime = 0;
        // 衝突判定をオン
        enemyColl.enabled = true;
        Debug.Log("オン");
    }
}
