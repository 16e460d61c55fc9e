/*
 * Runs the same hit, death and respawn cycle as EnemyHealth but credits no score or experience. It
 * also drives a second collider on the atarihantei object: off from Start, switched on while the
 * enemy is hidden after death and off again when it reappears. The root to hide is set in the
 * Inspector rather than found at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth_Scoreless_LB : MonoBehaviour
{
    // 敵
    public GameObject enemy;
    /// <summary>
    /// Public and never assigned in this class, so it must be set in the Inspector; Respawn1 and
    /// Respawn3 toggle it.
    /// </summary>
    public GameObject parent; /*親の設定*/
    public int enemyHP; //エネミーの体力
    public int dropItemValue = 6; //ドロップアイテムの量

    private int initHP; //エネミーの初期体力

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

    public GameObject atarihantei; //当たり判定
    private Collider2D atarihanteiColl;//当たり判定のコライダー

    // Start is called before the first frame update
    void Start()
    {
        spawnPos = transform.position;
        // The HP at start becomes the health restored by each respawn.
        initHP = enemyHP;

        enemyColl = GetComponent<Collider2D>();

        // sliderの上限値設定。ゲームオブジェクトがもっているenemyHPの値にする
        hpSlider.maxValue = enemyHP;
        // 現在の値
        hpSlider.value = enemyHP;

        atarihanteiColl = atarihantei.GetComponent<Collider2D>();
        // Starts disabled so that collider is active only while the enemy is hidden.
        atarihanteiColl.enabled = false;
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer" || collision.gameObject.tag == "PlayerFireball")
        {  //プレイヤーもしくはサブプレイヤーまたはプレイヤーファイアボールと衝突したら
            enemyHP--;
            hpSlider.value = enemyHP;

            // Death needs the count to equal zero exactly: hits during the 0.3 second wait drive
            // it negative without a second chain, and a starting HP of zero or less never ends it.
            if (enemyHP == 0)
            {
                deathEffPrefab.transform.localScale = deEf_scale;
                deathEff = (GameObject)Instantiate(deathEffPrefab, this.transform.position, Quaternion.identity); //deathEffの生成
                Destroy(deathEff, deathEffPrefab.GetComponent<ParticleSystem>().main.duration); //deathEffの消滅

                Invoke("Respawn1", 0.3f); //0.3秒後にRespawn1の処理を実行
            }
        }
    }


    /// <summary>
    /// Trigger colliders get the same one-point hit handling.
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

                Invoke("Respawn1", 0.3f); //0.3秒後にRespawn1の処理を実行
            }
        }
    }



    private void Respawn1()
    { //消滅処理
        // Enabled as the enemy disappears and disabled in Respawn3 as it returns, so the two are
        // never shown together.
        atarihanteiColl.enabled = true; //当たり判定表示
        parent.SetActive(false); //親を非表示にすることで消滅

        Invoke("ItemDrop", 0f);
        Invoke("Respawn2", respawnTime); //指定時間経過後、Respawn2の処理を実行(リスポーン(出現)）
    }



    /// <summary>
    /// Unlike EnemyHealth, this does not move the enemy back to spawnPos, so the spawn effect and
    /// the reappearance use its current position.
    /// </summary>
    private void Respawn2()
    { //リスポーン(出現)関連処理
        spawnEffPrefab.transform.localScale = spEf_scale;
        spawnEff = (GameObject)Instantiate(spawnEffPrefab, this.transform.position, Quaternion.identity); //spawnEffの生成
        Destroy(spawnEff, spawnEffPrefab.GetComponent<ParticleSystem>().main.duration); //spawnEffの消滅
        Invoke("Respawn3", 0.3f); //0.3秒経過後、Respawn3の処理を実行（敵の表示再開）
    }



    private void Respawn3()
    {  //敵の表示再開後設定
        parent.SetActive(true);
        atarihanteiColl.enabled = false; //当たり判定非表示

        // Health, slider maximum and slider value all go back to the starting HP.
        enemyHP = initHP;

        hpSlider.maxValue = enemyHP;
        // 現在の値
        hpSlider.value = enemyHP;

        deathEffPrefab.transform.localScale = new Vector3(1, 1, 1);
        spawnEffPrefab.transform.localScale = new Vector3(1, 1, 1);
    }


    // 衝突している間、呼ばれ続ける
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // 経過時間を足す
            totalTime += Time.deltaTime;

            // Contact time with the Player tag piles up across separate touches until 3 seconds,
            // then the collider is off for 2 seconds.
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
        totalTime = 0f;
        enemyColl.enabled = true;

        Debug.Log("オン");

    }

    private void ItemDrop()
    {
        for (int a = 0; a < dropItemValue; a++)
        {  //dropItemValueの値で生成数決定
            dropItem = (GameObject)Instantiate(dropItemPrefab, this.transform.position, Quaternion.identity); //アイテム生成
            dropItemRb = dropItem.GetComponent<Rigidbody2D>();
            // Each item gets a random push of up to 750 sideways and 250 vertically, the random
            // range times 250.
            Vector2 power = new Vector2(Random.Range(-3f, 3f), Random.Range(-1f, 1f)); //-3～3,-1～1ランダムに生成。
            dropItemRb.AddForce(power * 250f); //power*250の値で生成強さ決定
        }
    }

}
