/*
 * Fires on a fixed beat. Every time seconds it spawns the start effect here, and 0.2 s later it
 * spawns fireBallValue fire balls at the same point. The four identical steps in Fire form one
 * repeating period. Both prefabs get their scale set before spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireBall00Generator1 : MonoBehaviour
{   
    //エフェクトサイズ変更用参照変数
    public Vector3 fireBallEff_scale = new Vector3(1f,1f,1f);
    public Vector3 startEff_scale =  new Vector3(1f,1f,1f);

    public GameObject fireBallPrefab;
    GameObject fireBall;
    Rigidbody2D fireBallRb;

    public GameObject startEffPrefab;
    GameObject startEff;

    /// <summary>
    /// Zero or less spawns no balls, though the start effect still plays.
    /// </summary>
    public int fireBallValue = 1;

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
            // With time 3, effects appear at 3, 6, 9… s and balls at 3.2, 6.2, 9.2… s.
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
            
        }
    }
}
