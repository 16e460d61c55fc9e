/*
 * Shows completion graphics once at start-up from saved flags. Start reads the sixteen gallery
 * flags through the static GalleryFlags readers and adds them; a sum of exactly 16 swaps Font1 for
 * CompGraph and Font2. It then reads the ExBoss1Won and ExBoss2Won flags and shows one graphic for
 * each flag equal to 1. Flags set later in the scene change nothing here.
 */
using UnityEngine;

/// <summary>
/// 「ギャラリーコンプリート」画像表示（コレクション1）
/// </summary>
public class GalleryComp00 : MonoBehaviour
{
    //画像
    public GameObject CompGraph;
    public GameObject Font1;
    public GameObject Font2;
    public GameObject exBossGraph1;
    public GameObject exBossGraph2;

    //フラグ取得
    //演出系
    private int gallery01;
    private int gallery02;
    private int gallery03;
    private int gallery04;
    private int gallery05;
    private int gallery06;
    private int gallery07;
    private int gallery08;
    private int gallery09;
    private int gallery10;
    private int gallery11;
    private int gallery12;
    private int gallery13;
    private int gallery14;
    private int gallery15;
    private int gallery16;
    /// <summary>
    /// This holds the sum of the sixteen flags. The _On methods in GalleryFlags store 1, so for
    /// flags written there each term is 0 or 1. For example, 15 unlocked flags give 15 and no
    /// completion graphic.
    /// </summary>
    private int allGalleryComp;

    //ボス系
    private int exBoss1;
    private int exBoss2;

    // Start is called before the first frame update
    void Start()
    {
        //各フラグの取得
        //演出系
        gallery01 = GalleryFlags.GalleryFlag01_Throw();
        gallery02 = GalleryFlags.GalleryFlag02_Throw();
        gallery03 = GalleryFlags.GalleryFlag03_Throw();
        gallery04 = GalleryFlags.GalleryFlag04_Throw();
        gallery05 = GalleryFlags.GalleryFlag05_Throw();
        gallery06 = GalleryFlags.GalleryFlag06_Throw();
        gallery07 = GalleryFlags.GalleryFlag07_Throw();
        gallery08 = GalleryFlags.GalleryFlag08_Throw();
        gallery09 = GalleryFlags.GalleryFlag09_Throw();
        gallery10 = GalleryFlags.GalleryFlag10_Throw();
        gallery11 = GalleryFlags.GalleryFlag11_Throw();
        gallery12 = GalleryFlags.GalleryFlag12_Throw();
        gallery13 = GalleryFlags.GalleryFlag13_Throw();
        gallery14 = GalleryFlags.GalleryFlag14_Throw();
        gallery15 = GalleryFlags.GalleryFlag15_Throw();
        gallery16 = GalleryFlags.GalleryFlag16_Throw();

        //各フラグ取得の和

        allGalleryComp = gallery01 + gallery02 + gallery03 + gallery04 + gallery05 + gallery06 + gallery07 + gallery08 + gallery09 + gallery10 + gallery11
        + gallery12 + gallery13 + gallery14 + gallery15 + gallery16;

        //フラグの値取得チェック
        Debug.Log("GalleryGet" + allGalleryComp);

        //ボス系
        exBoss1 = GalleryFlags.ExBoss1Won_Throw();
        exBoss2 = GalleryFlags.ExBoss2Won_Throw();

        //条件を満たしていたら、画像（コンプリート）を表示する 
        if (allGalleryComp == 16)
        {
            // Below 16 nothing is touched, and the three objects keep the active state the scene
            // gave them.
            Font1.SetActive(false);
            CompGraph.SetActive(true);
            Font2.SetActive(true);
        }

        //ここからボス
        if(exBoss1 == 1)
        {
            exBossGraph1.SetActive(true);
        }

        // The two boss checks are independent of the gallery sum and of each other.
        if (exBoss2 == 1)
        {
            exBossGraph2.SetActive(true);
        }
    }
}
