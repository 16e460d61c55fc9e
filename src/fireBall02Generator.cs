/*
 * Fires one shot per SpAttackGo call instead of firing on a loop. After time seconds it spawns the
 * start effect here and then fireBallValue fire balls. The balls follow through Invoke with zero
 * delay rather than the 0.2 s gap the looping generators use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireBall02Generator : MonoBehaviour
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

    public float time = 1f;

    // Start is called before the first frame update
    void Start()
    {
    }
    //ボスのスペシャルアタックからコール
    public void SpAttackGo()
    {
        // Each call starts its own coroutine, so calls made within time seconds of each other give
        // overlapping shots.
        StartCoroutine(Fire(0f));
    }

    private IEnumerator Fire(float duration)
    {
            yield return new WaitForSeconds(time);

            // With the default time of 1, the effect and balls appear 1 s after the call.
            Invoke("FireBall1",0f);
        
    }

    void FireBall1()
    {
        //FireBallEffectのスケール変更　スポーン位置のオブジェクトを消さないと被る可能性あり
        startEffPrefab.transform.localScale = startEff_scale;
        //FireBallEffectをスポーン
        startEff = Instantiate(startEffPrefab, transform.position, Quaternion.identity);
        //エフェクトの再生が終わったら、破棄
        Destroy (startEff, startEffPrefab.GetComponent<ParticleSystem> ().main.duration);

        //「発射」エフェクトの後にFireBall2実行
        Invoke("FireBall2",0f);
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
