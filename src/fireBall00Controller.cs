/*
 * A fire ball that flies along a path to the nearest FireBallTarget-tagged object found at spawn.
 * The iTween path has two random points and then that target's position. The collider is off for 1
 * s, on for 3 s, then off again, and the ball is destroyed at 5 s. Touching an enemy-type tag
 * first spawns an effect and destroys the ball at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireBall00Controller : MonoBehaviour
{   
    //エフェクトサイズ変更用参照変数
    public Vector3 fbEf_scale = new Vector3(1f,1f,1f);

    Collider2D ballColl;

    GameObject[] enemys;

    GameObject nearestEnemy;

    Vector3 enemyPos;
    /// <summary>
    /// Starts at 0, which the search loop reads as "nothing picked yet".
    /// </summary>
    float minDis;

    public float speed;

    public GameObject fireBallEffPrefab;
    GameObject fireBallEff;

    // Start is called before the first frame update
    void Start()
    {

        ballColl = this.gameObject.GetComponent<Collider2D>();
        ballColl.enabled = false;

        //探したいオブジェクトにタグで検索を掛け、配列で取得
        enemys = GameObject.FindGameObjectsWithTag("FireBallTarget");

        //配列でHitした回数分for文を回しCheck
        foreach(GameObject enemy in enemys)
        {
            //二つのオブジェクト間の距離を算出
            float dis = Vector2.Distance(enemy.transform.position, transform.position);

            //比較用変数が0もしくは距離が比較用変数minより小さかったら
            if(minDis == 0 || dis < minDis)
            {
                //比較用変数にdisを代入
                minDis = dis;

                //一番近かったオブジェクトを変数nearestに格納
                nearestEnemy = enemy;

                // The position is read once, so the path ends where the target was at spawn. With
                // no targets, enemyPos stays at zero.
                enemyPos = nearestEnemy.transform.position;
            }
        }

        //index0、index1にはランダムの値、index2には敵の位置
        Hashtable hash = new Hashtable();
        // Both random points lie within ±5 on each axis as absolute coordinates, not offsets from
        // the ball.
        Vector3[] points = new Vector3[3];
        points[0] = new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), 0);
        points[1] = new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), 0);
        points[2] = enemyPos;

        

        
        // The "time" value is speed, so a larger speed means a slower trip.
        hash.Add("time", speed);
        hash.Add("easeType", "easeOutQuad");
        hash.Add("path", points);
        iTween.MoveTo(gameObject, hash);  

        StartCoroutine(shoumetu(0f));
    }

    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Enemy" || collision.gameObject.tag =="BossEnemy" || collision.gameObject.tag == "EncountEnemy" || collision.gameObject.tag == "BigTree"){

            //FireBallEffectのスケール変更　スポーン位置のオブジェクトを消さないと被る可能性あり
            fireBallEffPrefab.transform.localScale = fbEf_scale;
            //FireBallEffectをスポーン
            fireBallEff = Instantiate(fireBallEffPrefab, transform.position, Quaternion.identity);
            //エフェクトの再生が終わったら、破棄
            Destroy (fireBallEff, fireBallEffPrefab.GetComponent<ParticleSystem> ().main.duration);

            //親オブジェクトの消去
            Destroy(this.gameObject);

        }
    }

    private IEnumerator shoumetu(float duration)
    {
        yield return new WaitForSeconds(1f);
        ballColl.enabled = true;

        yield return new WaitForSeconds(3f);
        ballColl.enabled = false;

        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
        
    }
}
