/*
 * Handles collecting gallery piece 3. When a collider tagged Player or SubPlayer enters, it calls
 * GalleryFlag03_On and starts the PieceGet banner that Start chose for the system language.
 */
using System.Collections.Generic; // コレクション（リストなど）を使うために必要
using UnityEngine;

public class gGetFlag03 : MonoBehaviour
{

    GalleryFlags GF;

    PieceGet pGet_en;
    PieceGet pGet_jp;
    PieceGet pGet_cnS;
    PieceGet pGet_cnT;

    PieceGet pGet;

    void Start()
    {
        //GalleryFlagsのオブジェクトを探し出して、その中のGalleryFlagsスクリプトの関数を実行できるように代入
        GF = GameObject.Find("GalleryFlags").GetComponent<GalleryFlags>();

        // The four banners are looked up by name once. Only the one stored in pGet is used
        // afterwards.
        pGet_en = GameObject.Find("PieceGetImage_en").GetComponent<PieceGet>();
        pGet_jp = GameObject.Find("PieceGetImage_jp").GetComponent<PieceGet>();
        pGet_cnS = GameObject.Find("PieceGetImage_cnS").GetComponent<PieceGet>();
        pGet_cnT = GameObject.Find("PieceGetImage_cnT").GetComponent<PieceGet>();

        // Checks run in order, with the last match winning. The generic Chinese case asks
        // Change_cnS_cnT for 0 (simplified) or 1 (traditional), and other values fall back to
        // English.
        pGet = pGet_en;
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            pGet = pGet_jp;
        }
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            pGet = pGet_cnS;
        }
        if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            pGet = pGet_cnT;
        }
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            int cnFlag = Change_cnS_cnT.cnS_cnT_cangeFlag_Throw();
            if (cnFlag == 0)
            {
                pGet = pGet_cnS;
            }
            if (cnFlag == 1)
            {
                pGet = pGet_cnT;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D itemTri)
    {
        // Both tags count. A second entry calls the flag method and the banner again.
        if (itemTri.gameObject.tag == "Player" || itemTri.gameObject.tag == "SubPlayer")
        {
            GF.GalleryFlag03_On();

            pGet.PieceGetEffect();

            Debug.Log("ピース3ゲット");
        }

    }
}
