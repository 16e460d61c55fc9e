/*
 * Works like Localization for Japanese, simplified and traditional system languages at start, but
 * handles the generic Chinese case in Update so the simplified/traditional choice follows the
 * toggle every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localization_Title : MonoBehaviour
{
    public GameObject local_En;
    public GameObject local_Jp;
    public GameObject local_CnS;
    public GameObject local_CnT;

    // Start is called before the first frame update
    void Start()
    {
        //为局部环境切换，想添加按钮即可，或者说把对应的环境名称在Text中插入
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            local_En.SetActive(false);
            local_Jp.SetActive(true);
        }

        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            local_En.SetActive(false);
            local_CnS.SetActive(true);
        }

        if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            local_En.SetActive(false);
            local_CnT.SetActive(true);
        }
    }

    void Update()
    {
        //如果systemLanguage是中文，则把简体和繁体之间的历史切换值调用出来，然后只能一切换
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            // English is hidden again every frame while the system language is Chinese.
            local_En.SetActive(false);
            // Reading the static flag each frame lets a toggle switch show at once; 0 shows
            // simplified, 1 traditional, and other values change nothing.
            int cangeFlag = Change_cnS_cnT.cnS_cnT_cangeFlag_Throw();

            //为局部环境切换，想添加按钮即可，或者说把对应的环境名称在Text中插入
            if (cangeFlag == 0)
            {
                local_CnS.SetActive(true);
                local_CnT.SetActive(false);
            }
            if (1 == cangeFlag)
            {
                local_CnT.SetActive(true);
                local_CnS.SetActive(false);
            }
        }
    }
}
