/*
 * Plays looping animation index 0 on a SpriteStudio root at start, and switches to the damage
 * animation when a Player, SubPlayer, PlayerFireball or Bomb object hits this collider. After 0.24
 * s it goes back to index 0.
 */
using UnityEngine;

public class BossAnimationController_SS : MonoBehaviour
{
    /// <summary>
    /// Values are cast to int and passed as the second AnimationPlay argument, so the numbers reach
    /// the call, not the names.
    /// </summary>
    private enum AnimationType
    {
        animation  = 0,
        damage     = 1,
    }
    public GameObject ssAnim;
    Script_SpriteStudio_Root spriteStudioRoot;

    // Start is called before the first frame update
    void Start()
    {
        spriteStudioRoot = ssAnim.GetComponent<Script_SpriteStudio_Root>();
        spriteStudioRoot.AnimationPlay(0, (int)AnimationType.animation, 0, 1f);
    }
    

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer" || collision.gameObject.tag == "PlayerFireball" || collision.gameObject.tag == "Bomb")
        {
            // This call passes 1 as the first argument, while the idle calls pass 0.
            spriteStudioRoot.AnimationPlay(1, (int)AnimationType.damage, 0, 1f);

            Invoke("DamegeComplete",0.24f);
        }
    }

    void DamegeComplete()
    {
        spriteStudioRoot.AnimationPlay(0, (int)AnimationType.animation, 0, 1f);
    }
}
