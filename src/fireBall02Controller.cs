/*
 * A fire ball that flies to the first BossEnemy-tagged object found at spawn. The iTween path has
 * two random points within ±12 on each axis, then the boss position, and the trip takes speed
 * seconds. The collider is off for 1 s, on for 3 s, then off, and the ball is destroyed at 5 s.
 * Touching BossEnemy or EncountEnemy first spawns an effect and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireBall02Controller : MonoBehaviour
{   
    //エフェクトサイズ変更用参照変数
    public Vector3 fbEf_scale = new Vector3(1f,1f,1f);

    Collider2D ballColl;

    GameObject enemy;

    GameObject nearestEnemy;

    Vector3 enemyPos;
    float minDis;

    public float speed;

    public GameObject fireBallEffPrefab;
    GameObject fireBallEff;

    // Start is called before the first frame update
    void Start()
    {

        ballColl = this.gameObject.GetComponent<Collider2D>();
        ballColl.enabled = false;

        //探したいオブジェクトにタグで検索を掛けて取得
        enemy = GameObject.FindGameObjectWithTag("BossEnemy");
        // The position is read once, so a boss that moves afterward is not followed.
        enemyPos = enemy.transform.position;

        //index0、index1にはランダムの値、index2には敵の位置
        Hashtable hash = new Hashtable();
        Vector3[] points = new Vector3[3];
        // The range is twice as wide as the homing ball that targets FireBallTarget objects.
        points[0] = new Vector3(Random.Range(-12f, 12f), Random.Range(-12f, 12f), 0);
        points[1] = new Vector3(Random.Range(-12f, 12f), Random.Range(-12f, 12f), 0);
        points[2] = enemyPos;

        
        // A larger speed value makes the trip longer.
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
        // Only these two tags end the ball early. Other hits leave it on its timer.
        if(collision.gameObject.tag == "BossEnemy" || collision.gameObject.tag == "EncountEnemy"){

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
