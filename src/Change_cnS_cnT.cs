/*
 * Keeps a simplified/traditional choice in PlayerPrefs: toggle on saves 1, off saves 0, and the
 * static cnS_cnT copies the saved value for the Localization scripts to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Change_cnS_cnT : MonoBehaviour
{
    public Toggle toggle;
    public static int cnS_cnT;
    bool change_cnS_cnT;
    int cnS;
    int cnT = 1;
    void Start()
    {
        // GetInt returns 0 when the key is missing, so simplified is the default.
        int savedFlag = PlayerPrefs.GetInt("cnScnT_cangeFlag");

        if (1 == savedFlag)
        {
            toggle.isOn = true;
        }
    }
    public void OnToggleChanged()
    {
        change_cnS_cnT = toggle.isOn ? true : false;

        if (change_cnS_cnT == true)
        {
            PlayerPrefs.SetInt("cnScnT_cangeFlag", cnT);

            cnS_cnT = PlayerPrefs.GetInt("cnScnT_cangeFlag");

            Debug.Log("繁体字");
        }

        if (change_cnS_cnT == false)
        {
            PlayerPrefs.SetInt("cnScnT_cangeFlag", cnS);

            cnS_cnT = PlayerPrefs.GetInt("cnScnT_cangeFlag");

            Debug.Log("簡体字");
        }
    }
    /// <summary>
    /// for返回PlayerPrifsSave变量
    /// </summary>
    public static int cnS_cnT_cangeFlag_Throw()
    {
        // cnS_cnT is set only in OnToggleChanged, so it stays 0 until the toggle changes during
        // this session.
        return cnS_cnT;
    }
}
