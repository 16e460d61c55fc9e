/*
 * Reveals gallery CG images and their star markers from saved unlock flags. Every frame, Update
 * polls the WorldGalleryFlags _Throw methods for flags 02–09 and activates the matching CG and
 * Star objects for each flag equal to 1. Flags 02, 03 and 04 also reveal entries 10, 11 and 12.
 * Nothing here deactivates an object, so an entry stays visible once it has been shown.
 */
using System.Collections.Generic; // コレクション（リストなど）を使うために必要
using UnityEngine;

public class WorldGalleryManager : MonoBehaviour
{
    /// <summary>
    /// Each holds only the latest value read. Any value other than 1, including the 0 returned
    /// before an unlock, leaves its entries untouched.
    /// </summary>
    int Wgallery02;
    int Wgallery03;
    int Wgallery04;
    int Wgallery05;
    int Wgallery06;
    int Wgallery07;
    int Wgallery08;
    int Wgallery09;

    public GameObject WgalleryCG02;
    public GameObject WgalleryCG03;
    public GameObject WgalleryCG04;
    public GameObject WgalleryCG05;
    public GameObject WgalleryCG06;
    public GameObject WgalleryCG07;
    public GameObject WgalleryCG08;
    public GameObject WgalleryCG09;
    public GameObject WgalleryCG10;
    public GameObject WgalleryCG11;
    public GameObject WgalleryCG12;

    public GameObject WgalleryStar02;
    public GameObject WgalleryStar03;
    public GameObject WgalleryStar04;
    public GameObject WgalleryStar05;
    public GameObject WgalleryStar06;
    public GameObject WgalleryStar07;
    public GameObject WgalleryStar08;
    public GameObject WgalleryStar09;
    public GameObject WgalleryStar10;
    public GameObject WgalleryStar11;
    public GameObject WgalleryStar12;

    void start()
    {

    }
    void Update()
    {

        // Polled every frame, so an unlock saved during play appears on the next frame. Each poll
        // is a PlayerPrefs read.
        Wgallery02 = WorldGalleryFlags.WorldGalleryFlag02_Throw();
        if (Wgallery02 == 1)
        {
            WgalleryCG02.SetActive(true);
            WgalleryStar02.SetActive(true);

            // Entry 10 has no flag of its own and follows flag 02.
            WgalleryCG10.SetActive(true);
            WgalleryStar10.SetActive(true);
        }

        Wgallery03 = WorldGalleryFlags.WorldGalleryFlag03_Throw();
        if (Wgallery03 == 1)
        {
            WgalleryCG03.SetActive(true);
            WgalleryStar03.SetActive(true);
            
            // Entry 11 follows flag 03.
            WgalleryCG11.SetActive(true);
            WgalleryStar11.SetActive(true);
        }

        Wgallery04 = WorldGalleryFlags.WorldGalleryFlag04_Throw();
        if (Wgallery04 == 1)
        {
            WgalleryCG04.SetActive(true);
            WgalleryStar04.SetActive(true);
            
            // Entry 12 follows flag 04. From flag 05 onward, each flag reveals only its own pair.
            WgalleryCG12.SetActive(true);
            WgalleryStar12.SetActive(true);
        }

        Wgallery05 = WorldGalleryFlags.WorldGalleryFlag05_Throw();
        if (Wgallery05 == 1)
        {
            WgalleryCG05.SetActive(true);
            WgalleryStar05.SetActive(true);
        }

        Wgallery06 = WorldGalleryFlags.WorldGalleryFlag06_Throw();
        if (Wgallery06 == 1)
        {
            WgalleryCG06.SetActive(true);
            WgalleryStar06.SetActive(true);
        }

        Wgallery07 = WorldGalleryFlags.WorldGalleryFlag07_Throw();
        if (Wgallery07 == 1)
        {
            WgalleryCG07.SetActive(true);
            WgalleryStar07.SetActive(true);
        }

        Wgallery08 = WorldGalleryFlags.WorldGalleryFlag08_Throw();
        if (Wgallery08 == 1)
        {
            WgalleryCG08.SetActive(true);
            WgalleryStar08.SetActive(true);
        }

        // Last flag polled. Every CG and Star slot used in these branches must be assigned in the
        // inspector, or SetActive fails.
        Wgallery09 = WorldGalleryFlags.WorldGalleryFlag09_Throw();
        if (Wgallery09 == 1)
        {
            WgalleryCG09.SetActive(true);
            WgalleryStar09.SetActive(true);
        }


    }

}
