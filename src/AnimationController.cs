/*
 * Drives a Spine skeleton on track 0: Start sets a looping idle, and a collision with an object
 * tagged Enemy, BossEnemy, EncountEnemy or BigTree plays a one-shot attack. AttackComplete
 * restores the idle loop 0.3 seconds later.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using UnityEngine.SceneManagement;

public class AnimationController : MonoBehaviour
{

    public GameObject spineAnim;
    SkeletonAnimation charaAnim;
    Spine.AnimationState charaState;

    void Start()
    {
        charaAnim = spineAnim.GetComponent<SkeletonAnimation>();
        charaState = charaAnim.state;
        charaState.SetAnimation(0, "00idle", true);

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "BossEnemy" || collision.gameObject.tag == "EncountEnemy" || collision.gameObject.tag == "BigTree")
        {
            // Setting track 0 replaces the current animation at once, so a second hit within 0.3
            // seconds restarts the attack.
            charaState.SetAnimation(0, "01atk", false);
            //運動した後にアイドルに戻る
            Invoke("AttackComplete", 0.3f);
        }
    }
    private void AttackComplete()
    {
        //アニメーションを変える
        charaState.SetAnimation(0, "00idle", true);
    }
}
