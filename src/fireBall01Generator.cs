/*
 * Fires volleys: three shots rapidFireTime apart, then one after nextFireTime, repeated forever.
 * Each shot spawns the start effect and, 0.2 s later, fireBallValue fire balls here. With
 * defaults, shots land at 1, 2, 3, 7, 8, 9, 10, 14… s. StopFire deactivates the object to halt it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireBall01Generator : MonoBehaviour
{   
    //エフェクトサイズ変更用参照変数
    public Vector3 fireBallEff_scale = new Vector3(1f,1f,1f);
    public Vector3 startEff_scale =  new Vector3(1f,1f,1f);

    public GameObject fireBallPrefab;
    GameObject fireBall;
    Rigidbody2D fireBallRb;

    public GameObject startEffPrefab;
    GameObject startEff;

    public int fireBallValue = 1;

    /// <summary>
    /// Passed to Fire, but the loop waits only on rapidFireTime and nextFireTime.
    /// </summary>
    public float startFireTime = 7f;

    public float rapidFireTime = 1f;

    public float nextFireTime = 4f;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Fire(startFireTime));
    }

    private IEnumerator Fire(float duration)
    {
        while(true)
        {
            yield return new WaitForSeconds(rapidFireTime);

            Invoke("FireBall1",0f);

            yield return new WaitForSeconds(rapidFireTime);

            Invoke("FireBall1",0f);

            yield return new WaitForSeconds(rapidFireTime);

            Invoke("FireBall1",0f);

            // One full period is 3 × rapidFireTime + nextFireTime, 7 s with defaults.
            yield return new WaitForSeconds(nextFireTime);

            Invoke("FireBall1",0f);
        }
        
    }

    void FireBall1()
    {
        //FireBallEffectのスケール変更　スポーン位置のオブジェクトを消さないと被る可能性あり
        startEffPrefab.transform.localScale = startEff_scale;
        //FireBallEffectをスポーン
        startEff = Instantiate(startEffPrefab, transform.position, Quaternion.identity);
        //エフェクトの再生が終わったら、破棄
        Destroy (startEff, startEffPrefab.GetComponent<ParticleSystem> ().main.duration);

        //「発射」エフェクトを再生するため、0.2秒後にFireBall2実行
        Invoke("FireBall2",0.2f);
    }
    void FireBall2()
    {
        //int型の数値が1増す度に「火の玉」をスポーンさせる。

        for(int i=0; i < fireBallValue ;i++){

            //FireBallEffectのスケール変更　スポーン位置のオブジェクトを消さないと被る可能性あり
            fireBallPrefab.transform.localScale = fireBallEff_scale;
            //FireBallのプレハブ生成
            fireBall = Instantiate(fireBallPrefab, transform.position, Quaternion.identity);
            //上で生成したプレハブにアタッチされているRigidbody2D入手
            fireBallRb = fireBall.GetComponent<Rigidbody2D>();
            Vector2 force = new Vector2(Random.Range(0.0f,0.0f),Random.Range(0.0f,0.0f));
            fireBallRb.AddForce(force * 0.0f);
        }
    }

    public void StopFire()
    {
        // Deactivating stops the Fire coroutine. Start does not run again on reactivation, so
        // firing does not resume by itself.
        this.gameObject.SetActive(false);
    }
}
