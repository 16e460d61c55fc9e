/*
 * Stores unlock flags in PlayerPrefs and reads them back: sixteen gallery flags and three ex-boss
 * flags, each under its own key such as GalleryFlags01 or ExBoss1Won. An instance method named
 * ..._On writes 1 under the key, so calling it needs a GalleryFlags component. The matching static
 * ..._Throw reads the key without an instance, which is how GalleryManager and the GalleryComp
 * scripts query it. Each Throw raises a public static cache from the stored value and returns that
 * cache.
 */
using UnityEngine;

/// <summary>
/// ギャラリーコンプリート判定のフラグ
/// </summary>
public class GalleryFlags : MonoBehaviour
{
    /// <summary>
    /// Per-flag instance pair: the b field holds the value 1 that _On writes, and _On copies it
    /// into the a field on this instance only.
    /// </summary>
    private int gFlag01a = 0;
    private int gFlag01b = 1;

    /// <summary>
    /// Static cache returned by GalleryFlag01_Throw. It starts at 0, lasts across scene loads for
    /// the life of the process, and is public, so any code can overwrite it.
    /// </summary>
    public static int gFlag01x = 0;

    /// <summary>
    /// Flags 02 to 16 repeat the same a, b and static x layout, using keys GalleryFlags02 to
    /// GalleryFlags16.
    /// </summary>
    private int gFlag02a = 0;
    private int gFlag02b = 1;

    public static int gFlag02x = 0;

    private int gFlag03a = 0;
    private int gFlag03b = 1;

    public static int gFlag03x = 0;

    private int gFlag04a = 0;
    private int gFlag04b = 1;

    public static int gFlag04x = 0;

    private int gFlag05a = 0;
    private int gFlag05b = 1;

    public static int gFlag05x = 0;

    private int gFlag06a = 0;
    private int gFlag06b = 1;

    public static int gFlag06x = 0;

    private int gFlag07a = 0;
    private int gFlag07b = 1;

    public static int gFlag07x = 0;

    private int gFlag08a = 0;
    private int gFlag08b = 1;

    public static int gFlag08x = 0;

    private int gFlag09a = 0;
    private int gFlag09b = 1;

    public static int gFlag09x = 0;

    private int gFlag10a = 0;
    private int gFlag10b = 1;

    public static int gFlag10x = 0;

    private int gFlag11a = 0;
    private int gFlag11b = 1;

    public static int gFlag11x = 0;

    private int gFlag12a = 0;
    private int gFlag12b = 1;

    public static int gFlag12x = 0;

    private int gFlag13a = 0;
    private int gFlag13b = 1;

    public static int gFlag13x = 0;

    private int gFlag14a = 0;
    private int gFlag14b = 1;

    public static int gFlag14x = 0;

    private int gFlag15a = 0;
    private int gFlag15b = 1;

    public static int gFlag15x = 0;

    private int gFlag16a = 0;
    private int gFlag16b = 1;

    public static int gFlag16x = 0;

    //ここからexBoss
    private int exBoss1a = 0;
    private int exBoss1b = 1;

    /// <summary>
    /// Cache for ExBoss1Won_Throw. The boss flags follow the gallery-flag pattern under keys
    /// ExBoss1Won to ExBoss3Won.
    /// </summary>
    public static int exBoss1x = 0;

    private int exBoss2a = 0;
    private int exBoss2b = 1;

    public static int exBoss2x = 0;

    private int exBoss3a = 0;
    private int exBoss3b = 1;

    public static int exBoss3x = 0;

    void start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Writes 1 under GalleryFlags01 in PlayerPrefs. Calling it again writes the same value, so
    /// repeated calls change nothing.
    /// </summary>
    public void GalleryFlag01_On()
    {
        gFlag01a = gFlag01b;
        PlayerPrefs.SetInt("GalleryFlags01", gFlag01b);
    }

    /// <summary>
    /// GetInt returns 0 for a missing key, so an unset flag fails the test and the cache stays as
    /// it was, which is 0 unless raised earlier. A positive stored value such as 1 is copied into
    /// gFlag01x and returned.
    /// </summary>
    public static int GalleryFlag01_Throw()
    {
        // Only positive values update the cache. If the key is later deleted or set to 0 or below,
        // this keeps returning the last positive value until the process ends or gFlag01x is
        // changed directly.
        if (0 < PlayerPrefs.GetInt("GalleryFlags01"))
        {
            gFlag01x = PlayerPrefs.GetInt("GalleryFlags01");
        }

        return gFlag01x;
    }

    //--------------------------------------------

    public void GalleryFlag02_On()
    {
        // Same as flag 01 with key GalleryFlags02. The key string here and in the matching Throw
        // must be identical, or the flag is never read back.
        gFlag02a = gFlag02b;
        PlayerPrefs.SetInt("GalleryFlags02", gFlag02b);
    }

    public static int GalleryFlag02_Throw()
    {
        // Example: after GalleryFlag02_On, GetInt gives 1, so 0 < 1 holds, gFlag02x becomes 1 and
        // 1 is returned. With no key stored, it returns 0.
        if (0 < PlayerPrefs.GetInt("GalleryFlags02"))
        {
            gFlag02x = PlayerPrefs.GetInt("GalleryFlags02");
        }

        return gFlag02x;
    }



    //--------------------------------------------

    public void GalleryFlag03_On()
    {
        // GalleryFlags03 follows the same write-1 rule. The a field it sets is per instance, while
        // the PlayerPrefs value is shared by every instance and scene.
        gFlag03a = gFlag03b;
        PlayerPrefs.SetInt("GalleryFlags03", gFlag03b);
    }

    public static int GalleryFlag03_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags03"))
        {
            gFlag03x = PlayerPrefs.GetInt("GalleryFlags03");
        }

        return gFlag03x;
    }



    //--------------------------------------------

    public void GalleryFlag04_On()
    {
        gFlag04a = gFlag04b;
        PlayerPrefs.SetInt("GalleryFlags04", gFlag04b);
    }

    public static int GalleryFlag04_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags04"))
        {
            gFlag04x = PlayerPrefs.GetInt("GalleryFlags04");
        }

        return gFlag04x;
    }



    //--------------------------------------------

    public void GalleryFlag05_On()
    {
        gFlag05a = gFlag05b;
        PlayerPrefs.SetInt("GalleryFlags05", gFlag05b);
    }

    public static int GalleryFlag05_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags05"))
        {
            gFlag05x = PlayerPrefs.GetInt("GalleryFlags05");
        }

        return gFlag05x;
    }



    //--------------------------------------------

    public void GalleryFlag06_On()
    {
        gFlag06a = gFlag06b;
        PlayerPrefs.SetInt("GalleryFlags06", gFlag06b);
    }

    public static int GalleryFlag06_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags06"))
        {
            gFlag06x = PlayerPrefs.GetInt("GalleryFlags06");
        }

        return gFlag06x;
    }



    //--------------------------------------------

    public void GalleryFlag07_On()
    {
        gFlag07a = gFlag07b;
        PlayerPrefs.SetInt("GalleryFlags07", gFlag07b);
    }

    public static int GalleryFlag07_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags07"))
        {
            gFlag07x = PlayerPrefs.GetInt("GalleryFlags07");
        }

        return gFlag07x;
    }



    //--------------------------------------------

    public void GalleryFlag08_On()
    {
        gFlag08a = gFlag08b;
        PlayerPrefs.SetInt("GalleryFlags08", gFlag08b);
    }

    public static int GalleryFlag08_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags08"))
        {
            gFlag08x = PlayerPrefs.GetInt("GalleryFlags08");
        }

        return gFlag08x;
    }



    //--------------------------------------------

    public void GalleryFlag09_On()
    {
        gFlag09a = gFlag09b;
        PlayerPrefs.SetInt("GalleryFlags09", gFlag09b);
    }

    /// <summary>
    /// Flag 09 is also read on its own by GalleryComp02, which hides its stopper image when this
    /// returns exactly 1.
    /// </summary>
    public static int GalleryFlag09_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags09"))
        {
            gFlag09x = PlayerPrefs.GetInt("GalleryFlags09");
        }

        return gFlag09x;
    }



    //--------------------------------------------

    public void GalleryFlag10_On()
    {
        gFlag10a = gFlag10b;
        PlayerPrefs.SetInt("GalleryFlags10", gFlag10b);
    }

    /// <summary>
    /// Flag 10 is read on its own by GalleryComp03a and GalleryComp03b; a return of 1 hides one
    /// image there and shows another.
    /// </summary>
    public static int GalleryFlag10_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags10"))
        {
            gFlag10x = PlayerPrefs.GetInt("GalleryFlags10");
        }

        return gFlag10x;
    }



    //--------------------------------------------

    public void GalleryFlag11_On()
    {
        gFlag11a = gFlag11b;
        PlayerPrefs.SetInt("GalleryFlags11", gFlag11b);
    }

    public static int GalleryFlag11_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags11"))
        {
            gFlag11x = PlayerPrefs.GetInt("GalleryFlags11");
        }

        return gFlag11x;
    }



    //--------------------------------------------

    public void GalleryFlag12_On()
    {
        gFlag12a = gFlag12b;
        PlayerPrefs.SetInt("GalleryFlags12", gFlag12b);
    }

    public static int GalleryFlag12_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags12"))
        {
            gFlag12x = PlayerPrefs.GetInt("GalleryFlags12");
        }

        return gFlag12x;
    }



    //--------------------------------------------

    public void GalleryFlag13_On()
    {
        gFlag13a = gFlag13b;
        PlayerPrefs.SetInt("GalleryFlags13", gFlag13b);
    }

    public static int GalleryFlag13_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags13"))
        {
            gFlag13x = PlayerPrefs.GetInt("GalleryFlags13");
        }

        return gFlag13x;
    }



    //--------------------------------------------

    public void GalleryFlag14_On()
    {
        gFlag14a = gFlag14b;
        PlayerPrefs.SetInt("GalleryFlags14", gFlag14b);
    }

    public static int GalleryFlag14_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags14"))
        {
            gFlag14x = PlayerPrefs.GetInt("GalleryFlags14");
        }

        return gFlag14x;
    }



    //--------------------------------------------

    public void GalleryFlag15_On()
    {
        gFlag15a = gFlag15b;
        PlayerPrefs.SetInt("GalleryFlags15", gFlag15b);
    }

    public static int GalleryFlag15_Throw()
    {
        if (0 < PlayerPrefs.GetInt("GalleryFlags15"))
        {
            gFlag15x = PlayerPrefs.GetInt("GalleryFlags15");
        }

        return gFlag15x;
    }



    //--------------------------------------------

    public void GalleryFlag16_On()
    {
        gFlag16a = gFlag16b;
        PlayerPrefs.SetInt("GalleryFlags16", gFlag16b);
    }

    public static int GalleryFlag16_Throw()
    {
        // Flag 16 completes the set that GalleryComp00 and GalleryComp01 add up. All sixteen
        // returning 1 gives their completion sum of 16.
        if (0 < PlayerPrefs.GetInt("GalleryFlags16"))
        {
            gFlag16x = PlayerPrefs.GetInt("GalleryFlags16");
        }

        return gFlag16x;
    }

    //-----------------------------

    public void ExBoss1Won_On()
    {
        exBoss1a = exBoss1b;
        PlayerPrefs.SetInt("ExBoss1Won", exBoss1b);
    }

    /// <summary>
    /// GalleryComp00 shows exBossGraph1 when this returns 1; the same positive-only caching
    /// applies.
    /// </summary>
    public static int ExBoss1Won_Throw()
    {
        if (0 < PlayerPrefs.GetInt("ExBoss1Won"))
        {
            exBoss1x = PlayerPrefs.GetInt("ExBoss1Won");
        }

        return exBoss1x;
    }

    //-----------------------------

    public void ExBoss2Won_On()
    {
        exBoss2a = exBoss2b;
        PlayerPrefs.SetInt("ExBoss2Won", exBoss2b);
    }

    public static int ExBoss2Won_Throw()
    {
        if (0 < PlayerPrefs.GetInt("ExBoss2Won"))
        {
            exBoss2x = PlayerPrefs.GetInt("ExBoss2Won");
        }

        return exBoss2x;
    }

    //-----------------------------

    public void ExBoss3Won_On()
    {
        exBoss3a = exBoss3b;
        PlayerPrefs.SetInt("ExBoss3Won", exBoss3b);
    }

    /// <summary>
    /// Reads ExBoss3Won by the same rules: 0 when never stored, otherwise the positive stored value
    /// kept in exBoss3x.
    /// </summary>
    public static int ExBoss3Won_Throw()
    {
        if (0 < PlayerPrefs.GetInt("ExBoss3Won"))
        {
            exBoss3x = PlayerPrefs.GetInt("ExBoss3Won");
        }

        return exBoss3x;
    }
}
