/*
 * Two public methods show or hide guradObj for callers elsewhere.
 */
using UnityEngine;

public class monster010_Guard_OnOff : MonoBehaviour
{   
    // 防御能力をオンにします
    public GameObject guradObj;

    public void GuardOn()
    {
        guradObj.SetActive(true);
    }

    public void GuardOff()
    {
        guradObj.SetActive(false);
    }
}
