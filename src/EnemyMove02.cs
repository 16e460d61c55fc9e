using UnityEngine;
using Spine.Unity;

/// <summary>
/// Same random patrol as EnemyMove01, guarding while it waits at a point and going back to the
/// normal animation when it leaves.
/// </summary>
public class EnemyMove02 : MonoBehaviour
{
    //移動    
    public float speed; //移動スピード
    private float waitTime; //待機時間
    public float startWaitTime; //待機時間代入関数

    public GameObject spineAnim; //スパインアニメーションのオブジェクト
    private SkeletonAnimation charaAnim;// スパインアニメーター参照
    private Spine.AnimationState charaState;// スパインアニメーショーン再生用

    public monster010_Guard_OnOff gOnOff; //ガード表示

    public Transform[] moveSpots; //ポイント指定するやつ

    private int randaomSpot; //ランダムポイント記録用

    // Start is called before the first frame update
    void Start()
    {
        waitTime = startWaitTime; //待機時間

        randaomSpot = Random.Range(0, moveSpots.Length); //用意したポイントからランダムで移動

        charaAnim = spineAnim.GetComponent<SkeletonAnimation>(); //アニメーターの取得
        charaState = charaAnim.state;
    }

    // Update is called once per frame
    void Update()
    {
        //移動アルゴリズム
        transform.position = Vector2.MoveTowards(transform.position, moveSpots[randaomSpot].position, speed * Time.deltaTime);

        if(Vector2.Distance(transform.position, moveSpots[randaomSpot].position) < 0.2f)
        {
            if(waitTime <= 0) //待機時間終了
            {
                // Swaps back to the looping normal animation once, at the moment waiting ends.
                charaState.SetAnimation(0, "animation", true); //通常
                randaomSpot = Random.Range(0, moveSpots.Length);
                waitTime = startWaitTime;
                gOnOff.GuardOff(); //ガード非表示
            }
            else //待機（ガード）
            {
                // Set once, on the first frame of the wait, so the non-looping guard animation
                // plays through.
                if (waitTime == startWaitTime)
                {
                    charaState.SetAnimation(0, "action01a", false); //ガード
                }
                waitTime -= Time.deltaTime;
                gOnOff.GuardOn(); //ガード表示
          
            }
        }

    }
}
