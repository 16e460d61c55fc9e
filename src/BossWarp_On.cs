/*
 * Shows the assigned warp object when BossWarpOn is called.
 */
using UnityEngine;

public class BossWarp_On : MonoBehaviour
{

    public GameObject warpObj;

    void Start()
    {

    }

    public void BossWarpOn(float duration)
    {
        warpObj.SetActive(true);
    }
}
