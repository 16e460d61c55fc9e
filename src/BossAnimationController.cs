/*
 * Drives a Spine skeleton on another object: it loops "animation" from the start, switches to a
 * one-shot "damage" clip when a player-side object (Player, SubPlayer, PlayerFireball or Bomb tag)
 * hits this collider, then returns to the loop.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class BossAnimationController : MonoBehaviour
{
    public GameObject spineAnim;
    private SkeletonAnimation charaAnim;
    private Spine.AnimationState charaState;

    // Start is called before the first frame update
    void Start()
    {
        charaAnim = spineAnim.GetComponent<SkeletonAnimation>();
        charaState = charaAnim.state;
        charaState.SetAnimation(0,"animation",true);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer" || collision.gameObject.tag == "PlayerFireball" || collision.gameObject.tag == "Bomb")
        {
            charaState.SetAnimation(0, "damage", false);

            // Invoke counts scaled time, so a new hit within 0.24 s restarts "damage" and adds
            // another return call.
            Invoke("DamegeComplete",0.24f);
        }
    }

    void DamegeComplete()
    {
        charaState.SetAnimation(0, "animation", true);
    }
}
