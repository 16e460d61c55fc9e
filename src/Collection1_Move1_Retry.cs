/*
 * Restarts Collection1_Scene and clears the run's score, level and bonus scores. Start finds a
 * score manager and a level manager by object name, five health components by tag, the fade panel
 * and the tap sound. The first input press runs OnClick, which fades the screen and the music.
 * After 0.5 seconds GameTryChange loads the scene and then calls each reset.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// Collection1シーンからのリトライ次シーンCollection1Retryへ移動するクラス
/// </summary>
public class Collection1_Move1_Retry : MonoBehaviour
{
    /// <summary>
    /// Cached in Start and used only in GameTryChange, where the reset calls come after LoadScene.
    /// LoadScene completes in the next frame, so these references still point at live objects of
    /// the current scene when the resets run.
    /// </summary>
    private ScoreManager scoreManager;       // スコアマネージャー

    private LevelManager levelManager;       // レベルマネージャー

    private EnemyHealth enemyHealth;             // エネミー

    private ItemHealth itemHealth;               // アイテム

    private DropItemHealth dropItemHealth;       // ドロップアイテム

    private BossEnemyHealth bossEnemyHealth;     // ボスエネミー

    private EncountEnemyHealth encountEnemyHealth; // エンカウントエネミー

    private ScoreBonusManager scoreBonusManager;   // ボーナス得点マネージャー

    private FadeOutManager fade;                   // フェード

    private AudioSource tapSE;                     // タップ音再生
    private AudioFade af;                          // フェードアウト用

    private bool One;                              // 一度だけ実行する用のフラグ

    private InputAction gallery_bt;
    private InputAction gallery_kb;


    void Start()
    {
        //スコアオブジェクトを取得
        this.scoreManager = GameObject.Find("ScoreLabel").GetComponent<ScoreManager>();

        //レベルオブジェクトを取得
        this.levelManager = GameObject.Find("LevelLabel").GetComponent<LevelManager>();

        //(随時更新)ボーナススコアの初期化
        this.enemyHealth = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyHealth>();         //エネミー
        // FindGameObjectWithTag returns null when no object carries the tag, and GetComponent on
        // null throws. Each of the five tags must therefore exist in the scene, or Start stops at
        // the first missing one and the later fields stay unset.
        this.itemHealth = GameObject.FindGameObjectWithTag("Item").GetComponent<ItemHealth>();             //アイテム          
        this.dropItemHealth = GameObject.FindGameObjectWithTag("DropItem").GetComponent<DropItemHealth>(); //ドロップアイテム
        this.bossEnemyHealth = GameObject.FindGameObjectWithTag("BossEnemy").GetComponent<BossEnemyHealth>(); //ボスエネミー
        this.encountEnemyHealth = GameObject.FindGameObjectWithTag("EncountEnemy").GetComponent<EncountEnemyHealth>(); //エンカウントエネミー

        //フェードアウトオブジェクトを取得
        this.fade = GameObject.Find("FadeOutPanel_Black").GetComponent<FadeOutManager>();

        //フェードアウトオブジェクトを取得
        this.fade = GameObject.Find("FadeOutPanel_Black").GetComponent<FadeOutManager>();

        //タップ音を取得
        this.tapSE = GetComponent<AudioSource>();

        //2重処理防止
        One = true;

        //Player_inputスクリプトを取得
        var input = gameObject.GetComponent<PlayerInput>();
    }

    void Update()
    {
        
    }

    //キーボード時
    public void OnSpecial2()
    {
        // The first press wins: One blocks every later press, so GameTryChange and its resets run
        // once for this object.
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    //キーボード時
    public void OnKB_Collection()
    {
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    public void OnClick()
    {
        // シーン遷移開始
        this.fade.StartFadeOut(0.5f);

        // タップ音を再生する
        tapSE.PlayOneShot(tapSE.clip);

        //BGMフェードアウト開始
        af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
        // After the music fade starts, GameTryChange is scheduled 0.5 seconds later to match the
        // screen fade. Invoke finds it by its name string.
        af.AudioFadeOut();

        //次シーンへ
        Invoke("GameTryChange", 0.5f);

    }
    //次シーンへ移動
    void GameTryChange()
	{
        //Collection1シーンへ移動
        SceneManager.LoadScene("Collection1_Scene");

        // ゲーム再開時はスコアをリセットする
        this.scoreManager.ScoreReset();

        // ゲーム再開時はレベルをリセットする
        this.levelManager.LevelReset();

        // ゲーム再開時はボーナススコアをリセットする
        this.enemyHealth.ScoreBonusReset();

        // ゲーム再開時はボーナススコアをリセットする(アイテム)
        this.itemHealth.ScoreBonusReset();

        // ゲーム再開時はボーナススコアをリセットする(ドロップアイテム)
        this.dropItemHealth.ScoreBonusReset();

        // ゲーム再開時はボーナススコアをリセットする(ボスエネミー)
        this.bossEnemyHealth.ScoreBonusReset();

        // ゲーム再開時はボーナススコアをリセットする(エンカウントエネミー)
        this.encountEnemyHealth.ScoreBonusReset();
    }
}
