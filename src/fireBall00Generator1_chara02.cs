/*
 * Works like the basic generator: each shot spawns the start effect and, 0.2 s later,
 * fireBallValue fire balls. It also drives a Spine character. On each shot it plays "01atk" once,
 * and 0.1 s after the balls spawn it returns to looping "00idle". With defaults, shots happen
 * every 3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;
using AnimationState = Spine.AnimationState;

public class fireBall00Generator1_chara02 : MonoBehaviour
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

    public float time = 3f;

    //以下キャラアニメーション用変数
    public GameObject spineAnim;
    private SkeletonAnimation charaAnim;
    private Spine.AnimationState charaState;

    // Start is called before the first frame update
    void Start()
    {
        charaAnim = spineAnim.GetComponent<SkeletonAnimation>();
        // The state is cached here, so Start must run before the first FireBall1, which the first
        // wait in Fire guarantees.
        charaState = charaAnim.state;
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
        //FireBallEffectのスケール変更　スポーン位置のオブジェクトを消さないと被る可能性あり
        startEffPrefab.transform.localScale = startEff_scale;
        //FireBallEffectをスポーン
        startEff = Instantiate(startEffPrefab, transform.position, Quaternion.identity);
        //エフェクトの再生が終わったら、破棄
        Destroy (startEff, startEffPrefab.GetComponent<ParticleSystem> ().main.duration);

        // Track 0 replaces whatever was playing. The attack begins at shot time t, the balls
        // appear at t+0.2 and idle resumes at t+0.3.
        charaState.SetAnimation(0,"01atk",false);
        
        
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

        // If time is shorter than 0.3 s, the next attack can start before this idle call runs.
        Invoke("FireBall3",0.1f);
    }
    void FireBall3()
    {
        charaState.SetAnimation(0,"00idle",true);
    }
}
