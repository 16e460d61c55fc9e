/*
 * Keeps this object's collider off from Start until BossExitBlockOn turns it on, so the block only
 * becomes solid then.
 */
using UnityEngine;

public class BossWin_Exit_Block_On : MonoBehaviour
{

    private Collider2D blockColl;

    void Start()
    {
        blockColl = this.GetComponent<Collider2D>();

        blockColl.enabled = false;
    }

    public void BossExitBlockOn()
    {
        blockColl.enabled = true;

        Debug.Log("ブロックオン");
    }
}
