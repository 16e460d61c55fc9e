/*
 * A fire ball that chases the PlayerBall object in a straight line each frame. Its collider turns
 * on at 0.3 s and off at 4 s, and the ball is destroyed at 5 s. Touching Player or SubPlayer first
 * spawns an effect and destroys it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireBall01Controller : MonoBehaviour
{   
    //エフェクトサイズ変更用参照変数
    public Vector3 fbEf_scale = new Vector3(1f,1f,1f);

    Collider2D ballColl;

    GameObject targetObj;

    public float speed;

    Vector3 playerPos;

    public GameObject fireBallEffPrefab;
    GameObject fireBallEff;

    // Start is called before the first frame update
    void Start()
    {   
        // Found by name once. If PlayerBall is missing, the lookup yields null and Update fails.
        targetObj = GameObject.Find("PlayerBall");

        ballColl = this.gameObject.GetComponent<Collider2D>();
        ballColl.enabled = false;

        StartCoroutine(shoumetu(0f));
    }

    void Update()
    {
        // The Vector2 result sets z to 0, and speed is in units per second of scaled time.
        transform.position = Vector2.MoveTowards(transform.position, new Vector2(targetObj.transform.position.x, targetObj.transform.position.y), speed * Time.deltaTime);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer"){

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
        yield return new WaitForSeconds(0.3f);
        ballColl.enabled = true;

        // These two waits add up to 3.7 s of collider time, from 0.3 s to 4 s.
        yield return new WaitForSeconds(0.7f);

        yield return new WaitForSeconds(3f);
        ballColl.enabled = false;

        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
        
    }
}
