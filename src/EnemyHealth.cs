/*
 * Tracks an enemy's hit points, taking one point for each collision or trigger entry by a Player,
 * SubPlayer or PlayerFireball object and showing the value on a slider. When the points reach
 * exactly zero it plays a death effect, fixes the score from the shared bonus, and starts a timed
 * chain: Respawn1 hides the root object, credits score and experience and drops items, Respawn2
 * returns it to its start point with a spawn effect, and Respawn3 shows it again at full health.
 * The bonus is static, so LevelCheck1 and ScoreBonusReset on any instance change it for every
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour
{
    // 敵
    public GameObject enemy;
    /// <summary>
    /// Set in Start to the topmost object of this hierarchy, so hiding it hides this object and
    /// everything under the same root.
    /// </summary>
    private GameObject parent; /*親の設定*/
    public int enemyHP; //エネミーの体力
    /// <summary>
    /// Number of items spawned by ItemDrop per death; zero or less spawns none.
    /// </summary>
    public int dropItemValue = 6; //ドロップアイテムの量

    /// <summary>
    /// Copied from enemyHP in Start, so the Inspector value at start is the health restored on each
    /// respawn.
    /// </summary>
    private int initHP; //エネミーの初期体力
    public float scoreValue; //得点
    /// <summary>
    /// Static, so one value is shared by all EnemyHealth instances and kept through every death and
    /// respawn; it starts at 1.0 and only LevelCheck1 and ScoreBonusReset change it.
    /// </summary>
    private static float scoreBonus = 1.0f; //得点ボーナス

    private ScoreManager sm; //加算スコアの計算用
    private LevelManager lm; //EXPの加算用
    private ScoreBonusManager sbm;　//得点倍率
    /// <summary>
    /// Fixed at the moment of death, so a bonus change during the 0.3 second delay does not alter
    /// the score credited in Respawn1.
    /// </summary>
    private float scoreFinal; //最終得点

    /// <summary>
    /// Recorded once in Start; Respawn2 moves the enemy back here.
    /// </summary>
    private Vector3 spawnPos; //敵出現位置
    public float respawnTime; //敵リスポーン時間

    public Slider hpSlider; //エネミーの体力スライダー

    // 自分のコライダー取得
    private Collider2D enemyColl;
    // 経過時間
    private float totalTime;
    // 落下にかかる時間
    private float timeToFall = 3f;

    public GameObject dropItemPrefab; //ドロップアイテムPrefab
    private Rigidbody2D dropItemRb; //アイテムのrigidbody
    private GameObject dropItem;

    public GameObject spawnEffPrefab; //spawnEffの場所を指定
    private GameObject spawnEff;
    public Vector3 spEf_scale = new Vector3(1, 1, 1); //spawnEffのサイズ指定用

    public GameObject deathEffPrefab; //deathEffの場所を指定
    private GameObject deathEff;
    public Vector3 deEf_scale = new Vector3(1, 1, 1); //deathEffのサイズ指定用

    private GalleryFlags GF;          // ギャラリー用
    private gDrop gD;
    public bool galleryflag;

    private int PlyDesCount; // プレイヤールンルン化用
    private PlayerPlusItemDrop PPID;
    public bool PlyPlusItemflag;

    // Start is called before the first frame update
    void Start()
    {
        // シーン上にある「ScoreLabel」っていうゲームオブジェクトをさがしてそこからScoreManager型のコンポーネントをとってくる
        sm = GameObject.Find("ScoreLabel").GetComponent<ScoreManager>();
        // Each lookup needs an active object with that exact name in the scene when Start runs,
        // since GameObject.Find skips inactive objects; a missing one makes the line throw.
        lm = GameObject.Find("LevelLabel").GetComponent<LevelManager>();
        sbm = GameObject.Find("ScoreBonusLabel").GetComponent<ScoreBonusManager>();

        GF = GameObject.Find("GalleryFlags").GetComponent<GalleryFlags>(); //ギャラリー用

        spawnPos = transform.position;
        initHP = enemyHP;
        parent = transform.root.gameObject;

        enemyColl = GetComponent<Collider2D>();

        // sliderの上限値設定。ゲームオブジェクトがもっているenemyHPの値にする
        hpSlider.maxValue = enemyHP;
        // 現在の値
        hpSlider.value = enemyHP;
    }




    /// <summary>
    /// Holds the last level passed to LevelCheck1; it is per instance, unlike the bonus it drives.
    /// </summary>
    private int levelcheck = 1;

    /// <summary>
    /// Maps a level to a score multiplier: levels 2 to 9 step by 0.1 from 1.1 to 1.8, levels 10 to
    /// 14 give 2.0, then each run of five levels adds 0.1 (15 gives 2.1, 37 gives 2.5, 90 gives
    /// 3.6), and 97, 98 and 99 give 3.8, 3.9 and 4.0. Level 1 and any value outside 2 to 99 leave
    /// the bonus as it was rather than setting 1.0.
    /// </summary>
    public void LevelCheck1(int lv)
    { //レベル1は得点倍率1.0(初期設定、記述なし)
        levelcheck = lv;
        if (levelcheck == 2)
        { //レベル2
            scoreBonus = 1.1f;
        }
        if (levelcheck == 3)
        { //レベル3
            scoreBonus = 1.2f;
        }
        if (levelcheck == 4)
        { //レベル4
            scoreBonus = 1.3f;
        }
        if (levelcheck == 5)
        { //レベル5
            scoreBonus = 1.4f;
        }
        if (levelcheck == 6)
        { //レベル6
            scoreBonus = 1.5f;
        }
        if (levelcheck == 7)
        { //レベル7
            scoreBonus = 1.6f;
        }
        if (levelcheck == 8)
        { //レベル8
            scoreBonus = 1.7f;
        }
        if (levelcheck == 9)
        { //レベル9
            scoreBonus = 1.8f;
        }
        if (levelcheck == 10)
        { //レベル10
            scoreBonus = 2.0f;
        }
        if (levelcheck == 11)
        { //レベル11
            scoreBonus = 2.0f;
        }
        if (levelcheck == 12)
        { //レベル12
            scoreBonus = 2.0f;
        }
        if (levelcheck == 13)
        { //レベル13
            scoreBonus = 2.0f;
        }
        if (levelcheck == 14)
        { //レベル14
            scoreBonus = 2.0f;
        }
        if (levelcheck == 15)
        { //レベル15
            scoreBonus = 2.1f;
        }
        if (levelcheck == 16)
        { //レベル16
            scoreBonus = 2.1f;
        }
        if (levelcheck == 17)
        { //レベル17
            scoreBonus = 2.1f;
        }
        if (levelcheck == 18)
        { //レベル18
            scoreBonus = 2.1f;
        }
        if (levelcheck == 19)
        { //レベル19
            scoreBonus = 2.1f;
        }
        if (levelcheck == 20)
        { //レベル20
            scoreBonus = 2.2f;
        }
        if (levelcheck == 21)
        { //レベル21
            scoreBonus = 2.2f;
        }
        if (levelcheck == 22)
        { //レベル22
            scoreBonus = 2.2f;
        }
        if (levelcheck == 23)
        { //レベル23
            scoreBonus = 2.2f;
        }
        if (levelcheck == 24)
        { //レベル24
            scoreBonus = 2.2f;
        }
        if (levelcheck == 25)
        { //レベル25
            scoreBonus = 2.3f;
        }
        if (levelcheck == 26)
        { //レベル26
            scoreBonus = 2.3f;
        }
        if (levelcheck == 27)
        { //レベル27
            scoreBonus = 2.3f;
        }
        if (levelcheck == 28)
        { //レベル28
            scoreBonus = 2.3f;
        }
        if (levelcheck == 29)
        { //レベル29
            scoreBonus = 2.3f;
        }
        if (levelcheck == 30)
        { //レベル30
            scoreBonus = 2.4f;
        }
        if (levelcheck == 31)
        { //レベル31
            scoreBonus = 2.4f;
        }
        if (levelcheck == 32)
        { //レベル32
            scoreBonus = 2.4f;
        }
        if (levelcheck == 33)
        { //レベル33
            scoreBonus = 2.4f;
        }
        if (levelcheck == 34)
        { //レベル34
            scoreBonus = 2.4f;
        }
        if (levelcheck == 35)
        { //レベル35
            scoreBonus = 2.5f;
        }
        if (levelcheck == 36)
        { //レベル36
            scoreBonus = 2.5f;
        }
        if (levelcheck == 37)
        { //レベル37
            scoreBonus = 2.5f;
        }
        if (levelcheck == 38)
        { //レベル38
            scoreBonus = 2.5f;
        }
        if (levelcheck == 39)
        { //レベル39
            scoreBonus = 2.5f;
        }
        if (levelcheck == 40)
        { //レベル40
            scoreBonus = 2.6f;
        }
        if (levelcheck == 41)
        { //レベル41
            scoreBonus = 2.6f;
        }
        if (levelcheck == 42)
        { //レベル42
            scoreBonus = 2.6f;
        }
        if (levelcheck == 43)
        { //レベル43
            scoreBonus = 2.6f;
        }
        if (levelcheck == 44)
        { //レベル44
            scoreBonus = 2.6f;
        }
        if (levelcheck == 45)
        { //レベル45
            scoreBonus = 2.7f;
        }
        if (levelcheck == 46)
        { //レベル46
            scoreBonus = 2.7f;
        }
        if (levelcheck == 47)
        { //レベル47
            scoreBonus = 2.7f;
        }
        if (levelcheck == 48)
        { //レベル48
            scoreBonus = 2.7f;
        }
        if (levelcheck == 49)
        { //レベル49
            scoreBonus = 2.7f;
        }
        if (levelcheck == 50)
        { //レベル50
            scoreBonus = 2.8f;
        }
        if (levelcheck == 51)
        { //レベル51
            scoreBonus = 2.8f;
        }
        if (levelcheck == 52)
        { //レベル52
            scoreBonus = 2.8f;
        }
        if (levelcheck == 53)
        { //レベル53
            scoreBonus = 2.8f;
        }
        if (levelcheck == 54)
        { //レベル54
            scoreBonus = 2.8f;
        }
        if (levelcheck == 55)
        { //レベル55
            scoreBonus = 2.9f;
        }
        if (levelcheck == 56)
        { //レベル56
            scoreBonus = 2.9f;
        }
        if (levelcheck == 57)
        { //レベル57
            scoreBonus = 2.9f;
        }
        if (levelcheck == 58)
        { //レベル58
            scoreBonus = 2.9f;
        }
        if (levelcheck == 59)
        { //レベル59
            scoreBonus = 2.9f;
        }
        if (levelcheck == 60)
        { //レベル60
            scoreBonus = 3.0f;
        }
        if (levelcheck == 61)
        { //レベル61
            scoreBonus = 3.0f;
        }
        if (levelcheck == 62)
        { //レベル62
            scoreBonus = 3.0f;
        }
        if (levelcheck == 63)
        { //レベル63
            scoreBonus = 3.0f;
        }
        if (levelcheck == 64)
        { //レベル64
            scoreBonus = 3.0f;
        }
        if (levelcheck == 65)
        { //レベル65
            scoreBonus = 3.1f;
        }
        if (levelcheck == 66)
        { //レベル66
            scoreBonus = 3.1f;
        }
        if (levelcheck == 67)
        { //レベル67
            scoreBonus = 3.1f;
        }
        if (levelcheck == 68)
        { //レベル68
            scoreBonus = 3.1f;
        }
        if (levelcheck == 69)
        { //レベル69
            scoreBonus = 3.1f;
        }
        if (levelcheck == 70)
        { //レベル70
            scoreBonus = 3.2f;
        }
        if (levelcheck == 71)
        { //レベル71
            scoreBonus = 3.2f;
        }
        if (levelcheck == 72)
        { //レベル72
            scoreBonus = 3.2f;
        }
        if (levelcheck == 73)
        { //レベル73
            scoreBonus = 3.2f;
        }
        if (levelcheck == 74)
        { //レベル74
            scoreBonus = 3.2f;
        }
        if (levelcheck == 75)
        { //レベル75
            scoreBonus = 3.3f;
        }
        if (levelcheck == 76)
        { //レベル76
            scoreBonus = 3.3f;
        }
        if (levelcheck == 77)
        { //レベル77
            scoreBonus = 3.3f;
        }
        if (levelcheck == 78)
        { //レベル78
            scoreBonus = 3.3f;
        }
        if (levelcheck == 79)
        { //レベル79
            scoreBonus = 3.3f;
        }
        if (levelcheck == 80)
        { //レベル80
            scoreBonus = 3.4f;
        }
        if (levelcheck == 81)
        { //レベル81
            scoreBonus = 3.4f;
        }
        if (levelcheck == 82)
        { //レベル82
            scoreBonus = 3.4f;
        }
        if (levelcheck == 83)
        { //レベル83
            scoreBonus = 3.4f;
        }
        if (levelcheck == 84)
        { //レベル84
            scoreBonus = 3.4f;
        }
        if (levelcheck == 85)
        { //レベル85
            scoreBonus = 3.5f;
        }
        if (levelcheck == 86)
        { //レベル86
            scoreBonus = 3.5f;
        }
        if (levelcheck == 87)
        { //レベル87
            scoreBonus = 3.5f;
        }
        if (levelcheck == 88)
        { //レベル88
            scoreBonus = 3.5f;
        }
        if (levelcheck == 89)
        { //レベル89
            scoreBonus = 3.5f;
        }
        if (levelcheck == 90)
        { //レベル90
            scoreBonus = 3.6f;
        }
        if (levelcheck == 91)
        { //レベル91
            scoreBonus = 3.6f;
        }
        if (levelcheck == 92)
        { //レベル92
            scoreBonus = 3.6f;
        }
        if (levelcheck == 93)
        { //レベル93
            scoreBonus = 3.6f;
        }
        if (levelcheck == 94)
        { //レベル94
            scoreBonus = 3.6f;
        }
        if (levelcheck == 95)
        { //レベル95
            scoreBonus = 3.7f;
        }
        if (levelcheck == 96)
        { //レベル96
            scoreBonus = 3.7f;
        }
        if (levelcheck == 97)
        { //レベル97
            scoreBonus = 3.8f;
        }
        if (levelcheck == 98)
        { //レベル98
            scoreBonus = 3.9f;
        }
        if (levelcheck == 99)
        { //レベル99
            scoreBonus = 4.0f; //レベル99で得点倍率が4倍(エクストラステージ含む)
        }
        // Runs on every call, even when the level matched no branch, and relies on sbm from Start;
        // calling this before Start has run on the instance throws.
        sbm.bonusScore(scoreBonus);　//得点倍率UI表示更新
    }





    /// <summary>
    /// Each qualifying collision costs exactly one point whatever its force; death fires only when
    /// the count equals zero, so hits taken during the 0.3 second delay push it below zero without
    /// restarting the chain, and an enemyHP that starts at zero or less never dies. Example:
    /// enemyHP 3 dies on the third hit.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer" || collision.gameObject.tag == "PlayerFireball")
        {  //プレイヤーもしくはサブプレイヤーまたはプレイヤーファイアボールと衝突したら
            enemyHP--;
            hpSlider.value = enemyHP;

            if (enemyHP == 0)
            {
                // The chosen scale is written onto the prefab so the copy inherits it; Respawn3
                // puts the prefab back to unit scale.
                deathEffPrefab.transform.localScale = deEf_scale;
                deathEff = (GameObject)Instantiate(deathEffPrefab, this.transform.position, Quaternion.identity); //deathEffの生成
                // The copy lives for the prefab's particle duration, so the prefab needs a
                // ParticleSystem component.
                Destroy(deathEff, deathEffPrefab.GetComponent<ParticleSystem>().main.duration); //deathEffの消滅

                // Example: scoreValue 100 with a bonus of 1.2 gives 120, which Respawn1 passes to
                // both the score and the experience.
                scoreFinal = scoreValue * scoreBonus; //加算得点を得点倍率と計算

                Invoke("Respawn1", 0.3f); //登録したスコアを0.3秒後に表示させる
            }
        }
    }


    /// <summary>
    /// Same handling as OnCollisionEnter2D for trigger colliders, with the bonus and final score
    /// also written to the log.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision_ex)
    {
        if (collision_ex.gameObject.tag == "Player" || collision_ex.gameObject.tag == "SubPlayer" || collision_ex.gameObject.tag == "PlayerFireball")
        {  //プレイヤーもしくはサブプレイヤー又はプレイヤーファイアボールと衝突したら
            enemyHP--;
            hpSlider.value = enemyHP;

            if (enemyHP == 0)
            {
                deathEffPrefab.transform.localScale = deEf_scale;
                deathEff = (GameObject)Instantiate(deathEffPrefab, this.transform.position, Quaternion.identity); //deathEffの生成
                Destroy(deathEff, deathEffPrefab.GetComponent<ParticleSystem>().main.duration); //deathEffの消滅

                scoreFinal = scoreValue * scoreBonus; //加算得点を得点倍率と計算

             Debug.Log("enemy_sb" + scoreBonus);
             Debug.Log("enemy_sf" + scoreFinal);

                Invoke("Respawn1", 0.3f); //登録したスコアを0.3秒後に表示させる
            }
        }
    }



    /// <summary>
    /// Runs 0.3 seconds after the lethal hit. The root is hidden first, then score and experience
    /// are credited with the same fixed value, the optional drops run, the regular item drop is
    /// queued, and Respawn2 is scheduled respawnTime later; with respawnTime 5 the enemy reappears
    /// 0.3 + 5 + 0.3 = 5.6 game seconds after the lethal hit.
    /// </summary>
    private void Respawn1()
    { //登録したスコアを表示させる
        parent.SetActive(false); //親を非表示にすることで消滅
        sm.AddScore(scoreFinal); //得点総合倍率の計算後
        lm.ExpScore(scoreFinal); //プレイヤー（ボール）の経験値の計算
      

        if (galleryflag == true)
        { //ギャラリー用
            // gDrop is looked up on this same object only when the flag is set, so it must be
            // present there in that case.
            gD = GetComponent<gDrop>();
            gD.gGetItemDrop();
        }

        if (PlyPlusItemflag == true)
        {  
            PlyDesCount = PlayerBallHealth.getDestroyCount();
            // The extra drop happens only once PlayerBallHealth reports at least one destruction.
            if(PlyDesCount >= 1)
            {
                PPID = GetComponent<PlayerPlusItemDrop>();
                PPID.PPItemDrop();
            }
        }

        Invoke("ItemDrop",0f);
        Invoke("Respawn2", respawnTime); //指定時間経過後、Respawn2の処理を実行(リスポーン(出現)）
    }

    /// <summary>
    /// Moves the enemy back to its Start position before the spawn effect is created there, then
    /// waits 0.3 seconds before showing it.
    /// </summary>
    private void Respawn2()
    { //リスポーン(出現)関連処理
        this.transform.position = spawnPos;
        // Same scale handling as the death effect: set on the prefab, inherited by the copy, reset
        // in Respawn3.
        spawnEffPrefab.transform.localScale = spEf_scale;
        spawnEff = (GameObject)Instantiate(spawnEffPrefab, this.transform.position, Quaternion.identity); //spawnEffの生成
        Destroy(spawnEff, spawnEffPrefab.GetComponent<ParticleSystem>().main.duration); //spawnEffの消滅
        Invoke("Respawn3", 0.3f); //0.3秒経過後、Respawn3の処理を実行（敵の表示再開）
    }

    /// <summary>
    /// Shows the root again and restores full health from initHP, refilling the slider; both effect
    /// prefabs end at unit scale again.
    /// </summary>
    private void Respawn3()
    {  //敵の表示再開後設定
        parent.SetActive(true);

        enemyHP = initHP;

        hpSlider.maxValue = enemyHP;
        // 現在の値
        hpSlider.value = enemyHP;

        deathEffPrefab.transform.localScale = new Vector3(1, 1, 1);
        spawnEffPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    //倍率リセット
    public void ScoreBonusReset()
    {
        // Sets the shared static bonus back to 1.0 for every instance; unlike LevelCheck1, the
        // bonus display is not updated here.
        scoreBonus = 1.0f;
    }



    // 衝突している間、呼ばれ続ける
    private void OnCollisionStay2D(Collision2D collision)
    {
        // Only the Player tag counts here, not SubPlayer or fireballs. The timer is not cleared
        // when contact ends, so separate touches add up: two contacts of 1.5 seconds reach the 3
        // second limit.
        if (collision.gameObject.tag == "Player")
        {
            // 経過時間を足す
            totalTime += Time.deltaTime;

            if (totalTime >= timeToFall)
            {  //プレイヤーとの接触が指定時間以上経過したら敵の当たり判定を消滅
                // Turning the collider off lets the player pass through; throughOff turns it back
                // on 2 seconds later and restarts the timer.
                enemyColl.enabled = false;

                Debug.Log("オフ");
                // すり抜け判定を一定時間後にオフにするメソッド

                Invoke("throughOff", 2f);
            }
        }
    }

    private void throughOff()
    { //敵の当たり判定を戻す
        // Clearing the timer here is the only reset of contact time, so the next pass-through
        // again needs 3 seconds of accumulated contact.
        totalTime = 0f;
        enemyColl.enabled = true;

        Debug.Log("オン");

    }

    /// <summary>
    /// Spawns dropItemValue items at the enemy's position and flings each one: the force is a
    /// random x in -3 to 3 and y in -1 to 1 scaled by 250, so at most 750 sideways and 250
    /// vertically. The prefab needs a Rigidbody2D.
    /// </summary>
    private void ItemDrop()
    {
        for (int a = 0; a < dropItemValue; a++)
        {  //dropItemValueの値で生成数決定
            dropItem = (GameObject)Instantiate(dropItemPrefab, this.transform.position, Quaternion.identity); //アイテム生成
            dropItemRb = dropItem.GetComponent<Rigidbody2D>();
            Vector2 power = new Vector2(Random.Range(-3f, 3f), Random.Range(-1f, 1f)); //-3～3,-1～1ランダムに生成。
            dropItemRb.AddForce(power * 250f); //power*250の値で生成強さ決定
        }
    }



}
