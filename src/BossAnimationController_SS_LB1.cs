/*
 * Drives a SpriteStudio animation on the ssAnim object. Start plays clip index 0. Any contact from
 * an object tagged Player, SubPlayer, PlayerFireball or Bomb plays clip index 2, and
 * DamegeComplete returns to clip 0 after 0.24 seconds.
 */
using Spine.Unity;
using UnityEngine;

public class BossAnimationController_SS_LB1 : MonoBehaviour
{
    /// <summary>
    /// Member order matches the clip indices passed to AnimationPlay: animation 0, animation_2 1,
    /// damage 2, damage_2 3. This controller uses 0 and 2.
    /// </summary>
    private enum AnimationType
    {
        animation,
        animation_2,
        damage,
        damage_2
    }
    public GameObject ssAnim;

    //Script_SpriteStudio_Rootのあるゲームオブジェクトを指定
    Script_SpriteStudio_Root spriteStudioRoot;


    // Use this for initialization
    void Start()
    {
        //Script_SpriteStudio_Root コンポーネントを取得
        spriteStudioRoot = ssAnim.GetComponent<Script_SpriteStudio_Root>();
        //アニメーション再生 0はAnimation ボス1体目のアニメーションはanimation

        spriteStudioRoot.AnimationPlay(0, 0, 0, 1f,
                                       Script_SpriteStudio_Root.PlayStyle.NO_CHANGE,
                                       "", int.MinValue, "", int.MaxValue);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if ((collision.gameObject.tag == "Player") ||  
            (collision.gameObject.tag == "SubPlayer") ||
            (collision.gameObject.tag == "PlayerFireball") ||
            (collision.gameObject.tag == "Bomb"))
        {
            // Clip 2 lines up with the damage member of AnimationType. The second argument is 1
            // here and 0 in the idle calls.
            spriteStudioRoot.AnimationPlay(2, 1, 0, 1f,
                                               Script_SpriteStudio_Root.PlayStyle.NO_CHANGE,
                                               "", int.MinValue, "", int.MaxValue);
            // Invoke counts scaled game time. Each hit queues its own call, so rapid hits restart
            // clip 0 once per hit.
            Invoke("DamegeComplete", 0.24f);
        }
    }
    void DamegeComplete()
    {
        // This is the same call as in Start, so after the delay the boss is back on its starting
        // clip.
        spriteStudioRoot.AnimationPlay(0, 0, 0, 1f,
                                               Script_SpriteStudio_Root.PlayStyle.NO_CHANGE,
                                               "", int.MinValue, "", int.MaxValue);
    }

}
