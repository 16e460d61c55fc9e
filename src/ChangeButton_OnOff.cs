/*
 * Shows the toggle object only when the system language is generic Chinese; otherwise its scene
 * state is kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeButton_OnOff : MonoBehaviour
{
    public GameObject toggle;

    //系统语言为中文时，显示简体与繁体之间的切换按钮
    void Start()
    {
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            toggle.SetActive(true);
        }
    }
}
