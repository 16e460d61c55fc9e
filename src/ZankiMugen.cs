/*
 * Mirrors a UI toggle into a static flag that other code reads through getMugenOnOff. Start resets
 * the flag to off each time this component starts.
 */
using UnityEngine.UI;
using UnityEngine;

public class ZankiMugen : MonoBehaviour
{
    public static bool zankiMugenOnOff = false;
    public Toggle toggle;

    // Start is called before the first frame update
    void Start()
    {
        zankiMugenOnOff = false;
    }

    public void OnToggleChanged()
    {
        // Copies isOn as it is; the two checks below only log the new state.
        zankiMugenOnOff = toggle.isOn ? true : false;

        if (!zankiMugenOnOff)
        {
            Debug.Log("オフ");
        }
        if (zankiMugenOnOff)
        {
            Debug.Log("オン");
        }
    }

    public static bool getMugenOnOff()
    {
        return zankiMugenOnOff;
    }

}
