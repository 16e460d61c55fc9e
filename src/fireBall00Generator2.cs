/*
 * Fires on a fixed beat. Every time seconds it spawns the start effect here, and 0.2 s later it
 * spawns fireBallValue fire balls. It changes no prefab scale, so spawns keep the prefabs' own
 * scale. The four steps in Fire repeat as one period.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireBall00Generator2 : MonoBehaviour
{   
    public GameObject fireBallPrefab;
    GameObject fireBall;
    Rigidbody2D fireBallRb;

    public GameObject startEffPrefab;
    GameObject startEff;

    public int fireBallValue = 1;

    /// <summary>
    /// With the default of 3, balls appear at 3.2, 6.2, 9.2… s.
    /// </summary>
    public float time = 3f;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Fire(0f));
    }

    private IEnumerator Fire(float duration)
    {
        while(true)
        {
            yield return new WaitForSeconds(time);

            Invoke("FireBall1",0f);

            yield return new WaitForSeconds(time);

            Invoke("FireBall1",0f);

            yield return new WaitForSeconds(time);

            Invoke("FireBall1",0f);

            yield return new WaitForSeconds(time);

            Invoke("FireBall1",0f);
        }
        
    }

    void FireBall1()
    {
        //FireBallEffectをスポーン
        startEff = Instantiate(startEffPrefab, transform.position, Quaternion.identity);
        //エフェクトの再生が終わったら、破棄
        Destroy (startEff, startEffPrefab.GetComponent<ParticleSystem> ().main.duration);

        //「発射」エフェクトを再生するため、0.2秒後にFireBall2実行
        Invoke("FireBall2",0.2f);
    }
    /// <summary>
    /// All balls spawn at this object's position in the same frame.
    /// </summary>
    void FireBall2()
    {
        //int型の数値が1増す度に「火の玉」をスポーンさせる。

        for(int i=0; i < fireBallValue ;i++){

            //FireBallのプレハブ生成
            fireBall = Instantiate(fireBallPrefab, transform.position, Quaternion.identity);
            //上で生成したプレハブにアタッチされているRigidbody2D入手
            fireBallRb = fireBall.GetComponent<Rigidbody2D>();
            
        }
    }
}
