/*
 * Shows each of sixteen gallery illustrations once its saved flag is set. Update polls every flag
 * through the static GalleryFlags readers each frame and activates the matching galleryCG object
 * when the reader returns 1. It never deactivates one, so an illustration stays visible for the
 * rest of the scene once shown. Because it polls, a flag written by a GalleryFlags _On call during
 * the scene shows its picture on the next frame.
 */
using UnityEngine;

/// <summary>
/// ギャラリーに表示するイラストがアンロックされるかどうかの判定
/// </summary>
public class GalleryManager : MonoBehaviour
{
    //ロックされているイラスト
    public GameObject galleryCG01;
    /// <summary>
    /// Each galleryCG field pairs with the flag of the same number. It must be assigned in the
    /// Inspector before that flag is set, since SetActive is called on it directly.
    /// </summary>
    public GameObject galleryCG02;
    public GameObject galleryCG03;
    public GameObject galleryCG04;
    public GameObject galleryCG05;
    public GameObject galleryCG06;
    public GameObject galleryCG07;
    public GameObject galleryCG08;
    public GameObject galleryCG09;
    public GameObject galleryCG10;
    public GameObject galleryCG11;
    public GameObject galleryCG12;
    public GameObject galleryCG13;
    public GameObject galleryCG14;
    public GameObject galleryCG15;
    public GameObject galleryCG16;

    //フラグ取得
    private int gallery01;
    /// <summary>
    /// These hold the reader results for the current frame; each Update overwrites them, and
    /// nothing else reads them.
    /// </summary>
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

    void start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        gallery01 = GalleryFlags.GalleryFlag01_Throw();
        // Only an exact 1 activates the object. A flag never stored reads as 0 and leaves the
        // object in the state the scene set up, and a stored value such as 2 is skipped too.
        if(gallery01 == 1){
            galleryCG01.SetActive(true);
        }

        gallery02 = GalleryFlags.GalleryFlag02_Throw();
        if (gallery02 == 1)
        {
            galleryCG02.SetActive(true);
        }

        gallery03 = GalleryFlags.GalleryFlag03_Throw();
        if (gallery03 == 1)
        {
            galleryCG03.SetActive(true);
        }

        gallery04 = GalleryFlags.GalleryFlag04_Throw();
        if (gallery04 == 1)
        {
            galleryCG04.SetActive(true);
        }

        gallery05 = GalleryFlags.GalleryFlag05_Throw();
        if (gallery05 == 1)
        {
            galleryCG05.SetActive(true);
        }

        gallery06 = GalleryFlags.GalleryFlag06_Throw();
        if (gallery06 == 1)
        {
            galleryCG06.SetActive(true);
        }

        gallery07 = GalleryFlags.GalleryFlag07_Throw();
        if (gallery07 == 1)
        {
            galleryCG07.SetActive(true);
        }

        gallery08 = GalleryFlags.GalleryFlag08_Throw();
        if (gallery08 == 1)
        {
            galleryCG08.SetActive(true);
        }

        gallery09 = GalleryFlags.GalleryFlag09_Throw();
        if (gallery09 == 1)
        {
            galleryCG09.SetActive(true);
        }

        gallery10 = GalleryFlags.GalleryFlag10_Throw();
        if (gallery10 == 1)
        {
            galleryCG10.SetActive(true);
        }

        gallery11 = GalleryFlags.GalleryFlag11_Throw();
        if (gallery11 == 1)
        {
            galleryCG11.SetActive(true);
        }

        gallery12 = GalleryFlags.GalleryFlag12_Throw();
        if (gallery12 == 1)
        {
            galleryCG12.SetActive(true);
        }

        gallery13 = GalleryFlags.GalleryFlag13_Throw();
        if (gallery13 == 1)
        {
            galleryCG13.SetActive(true);
        }

        gallery14 = GalleryFlags.GalleryFlag14_Throw();
        if (gallery14 == 1)
        {
            galleryCG14.SetActive(true);
        }

        gallery15 = GalleryFlags.GalleryFlag15_Throw();
        if (gallery15 == 1)
        {
            galleryCG15.SetActive(true);
        }

        // The sixteen blocks are independent, so flags can unlock in any order. Each frame costs
        // sixteen reader calls, each doing one or two PlayerPrefs reads.
        gallery16 = GalleryFlags.GalleryFlag16_Throw();
        if (gallery16 == 1)
        {
            galleryCG16.SetActive(true);
        }
    }
}
