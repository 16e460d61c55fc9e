/*
 * Stores world gallery unlocks 02–09 in PlayerPrefs and reads them back through static methods.
 * Each _On method, called on an instance, writes 1 under the key WorldGalleryFlags0N. Each static
 * _Throw method reads that key and caches any positive value in the static WgFlag0Nx field, then
 * returns that field. A value once read therefore keeps being returned even if the stored key
 * later reads 0. The eight pairs are identical apart from their number.
 */
using System.Collections.Generic; // コレクション（リストなど）を使うために必要
using UnityEngine;

public class WorldGalleryFlags : MonoBehaviour
{
    /// <summary>
    /// Value written on unlock. WorldGalleryManager compares against this 1.
    /// </summary>
    int WgFlag02b = 1;

    int WgFlag02a;
    /// <summary>
    /// Static cache shared by all instances. It starts at 0 and only ever takes positive values
    /// read from PlayerPrefs.
    /// </summary>
    public static int WgFlag02x;

    int WgFlag03b = 1;

    int WgFlag03a;
    public static int WgFlag03x;

    int WgFlag04b = 1;

    int WgFlag04a;
    public static int WgFlag04x;

    int WgFlag05b = 1;

    int WgFlag05a;
    public static int WgFlag05x;

    int WgFlag06b = 1;

    int WgFlag06a;
    public static int WgFlag06x;

    int WgFlag07b = 1;

    int WgFlag07a;
    public static int WgFlag07x;

    int WgFlag08b = 1;

    int WgFlag08a;
    public static int WgFlag08x;

    int WgFlag09b = 1;

    int WgFlag09a;
    public static int WgFlag09x;

    /// <summary>
    /// Start and Update are empty, so the class works only through direct calls.
    /// </summary>
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Writes 1 to the key. Calling it again stores the same value, so repeated pickups change
    /// nothing.
    /// </summary>
    public void WorldGalleryFlag02_On()
    {
        WgFlag02a = WgFlag02b;
        // 「WorldGalleryFlags02」という名前のフラグを保存
        PlayerPrefs.SetInt("WorldGalleryFlags02", WgFlag02b);
    }

    /// <summary>
    /// PlayerPrefs.GetInt gives 0 for a missing key, so before the first unlock this returns the
    /// cached 0. After the unlock, 1 is copied into the static field and returned.
    /// </summary>
    public static int WorldGalleryFlag02_Throw()
    {
        if (0 < PlayerPrefs.GetInt("WorldGalleryFlags02"))
        {
            WgFlag02x = PlayerPrefs.GetInt("WorldGalleryFlags02");

        }
        return WgFlag02x;
    }

    public void WorldGalleryFlag03_On()
    {
        WgFlag03a = WgFlag03b;
        // 「WorldGalleryFlags03」という名前のフラグを保存
        PlayerPrefs.SetInt("WorldGalleryFlags03", WgFlag03b);
    }

    public static int WorldGalleryFlag03_Throw()
    {
        if (0 < PlayerPrefs.GetInt("WorldGalleryFlags03"))
        {
            WgFlag03x = PlayerPrefs.GetInt("WorldGalleryFlags03");

        }
        return WgFlag03x;
    }

    public void WorldGalleryFlag04_On()
    {
        WgFlag04a = WgFlag04b;
        // 「WorldGalleryFlags04」という名前のフラグを保存
        PlayerPrefs.SetInt("WorldGalleryFlags04", WgFlag04b);
    }

    public static int WorldGalleryFlag04_Throw()
    {
        if (0 < PlayerPrefs.GetInt("WorldGalleryFlags04"))
        {
            WgFlag04x = PlayerPrefs.GetInt("WorldGalleryFlags04");

        }
        return WgFlag04x;
    }

    public void WorldGalleryFlag05_On()
    {
        WgFlag05a = WgFlag05b;
        // 「WorldGalleryFlags05」という名前のフラグを保存
        PlayerPrefs.SetInt("WorldGalleryFlags05", WgFlag05b);
    }

    public static int WorldGalleryFlag05_Throw()
    {
        if (0 < PlayerPrefs.GetInt("WorldGalleryFlags05"))
        {
            WgFlag05x = PlayerPrefs.GetInt("WorldGalleryFlags05");

        }
        return WgFlag05x;
    }

    public void WorldGalleryFlag06_On()
    {
        WgFlag06a = WgFlag06b;
        // 「WorldGalleryFlags06」という名前のフラグを保存
        PlayerPrefs.SetInt("WorldGalleryFlags06", WgFlag06b);
    }

    public static int WorldGalleryFlag06_Throw()
    {
        if (0 < PlayerPrefs.GetInt("WorldGalleryFlags06"))
        {
            WgFlag06x = PlayerPrefs.GetInt("WorldGalleryFlags06");

        }
        return WgFlag06x;
    }

    public void WorldGalleryFlag07_On()
    {
        WgFlag07a = WgFlag07b;
        // 「WorldGalleryFlags07」という名前のフラグを保存
        PlayerPrefs.SetInt("WorldGalleryFlags07", WgFlag07b);
    }

    public static int WorldGalleryFlag07_Throw()
    {
        if (0 < PlayerPrefs.GetInt("WorldGalleryFlags07"))
        {
            WgFlag07x = PlayerPrefs.GetInt("WorldGalleryFlags07");

        }
        return WgFlag07x;
    }

    public void WorldGalleryFlag08_On()
    {
        WgFlag08a = WgFlag08b;
        // 「WorldGalleryFlags08」という名前のフラグを保存
        PlayerPrefs.SetInt("WorldGalleryFlags08", WgFlag08b);
    }

    public static int WorldGalleryFlag08_Throw()
    {
        if (0 < PlayerPrefs.GetInt("WorldGalleryFlags08"))
        {
            WgFlag08x = PlayerPrefs.GetInt("WorldGalleryFlags08");

        }
        return WgFlag08x;
    }

    public void WorldGalleryFlag09_On()
    {
        WgFlag09a = WgFlag09b;
        // 「WorldGalleryFlags09」という名前のフラグを保存
        PlayerPrefs.SetInt("WorldGalleryFlags09", WgFlag09b);
    }

    /// <summary>
    /// Follows the same rule as 02: it returns 1 once WorldGalleryFlag09_On has stored it, and
    /// otherwise returns the cached value.
    /// </summary>
    public static int WorldGalleryFlag09_Throw()
    {
        if (0 < PlayerPrefs.GetInt("WorldGalleryFlags09"))
        {
            WgFlag09x = PlayerPrefs.GetInt("WorldGalleryFlags09");

        }
        return WgFlag09x;
    }

}
