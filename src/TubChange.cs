/*
 * Pages through a ring of twelve panels, Tub_Story1–4 followed by Tub_Illust1–8, with Count
 * holding the page shown. Touch handlers and button handlers all go through L_Count or R_Count.
 * These step Count by one and call TubCnage, which activates the panel for Count and deactivates
 * its two neighbours, wrapping 13 to 1 and 0 to 12. Start does not call TubCnage, so the first
 * page seen is whichever panel the scene has active.
 */
using System.Collections.Generic; // コレクション（リストなど）を使うために必要
using UnityEngine;
using UnityEngine.InputSystem;//InputSystemを使用する


public class TubChange : MonoBehaviour
{
    /// <summary>
    /// Current page: 1 is Tub_Story1, 5 is Tub_Illust1 and 12 is Tub_Illust8.
    /// </summary>
    private int Count = 1;//初期値１
    private int Up_Limit = 13;//上限値１３

    public GameObject Tub_Story1;
    public GameObject Tub_Story2;
    public GameObject Tub_Story3;
    public GameObject Tub_Story4;
    public GameObject Tub_Illust1;
    public GameObject Tub_Illust2;
    public GameObject Tub_Illust3;
    public GameObject Tub_Illust4;
    public GameObject Tub_Illust5;
    public GameObject Tub_Illust6;
    public GameObject Tub_Illust7;
    public GameObject Tub_Illust8;

    InputAction L_Button;
    InputAction R_Button;

    bool Push_L;
    bool Push_R;

    /// <summary>
    /// Never assigned, so it stays 0. The clamp in L_Count therefore lets 0 through, and TubCnage
    /// treats 0 as its wrap value.
    /// </summary>
    int Down_Limit;

    void Start()
    {
         PlayerInput input = this.gameObject.GetComponent<PlayerInput>();


        Debug.Log(Count);



    }
    public void L_Touch()
    {

        L_Count();

    }

    public void R_Touch()
    {

        R_Count();

    }


    /// <summary>
    /// Does the same step as L_Touch, reached through the input side instead of touch.
    /// </summary>
    public void OnL1()
    {
        L_Count();

    }


    public void OnR1()
    {
        R_Count();

    }

    /// <summary>
    /// Count comes in at 1–12, so the result is 0–11 and the clamp never changes it. A result of 0
    /// is wrapped to 12 by TubCnage.
    /// </summary>
    void L_Count()
    {

        Count = Count - 1;
        if (Count < Down_Limit)
        {
            Count = Down_Limit;
        }

        TubCnage();
        Debug.Log(Count);

    }

    /// <summary>
    /// From 12 this gives 13, which the clamp keeps and TubCnage then turns into 1.
    /// </summary>
    void R_Count()
    {

        Count = Count + 1;
        if (Count > Up_Limit)
        {
            Count = Up_Limit;
        }

        TubCnage();
        Debug.Log(Count);

    }




    void TubCnage()
    {

        // This branch is checked first, so the reset to 1 is done before the later branches test
        // Count. Only Illust8 and Story2 are hidden, since one step can only arrive from either of
        // them.
        if (Count == 1 || Count == 13)
        {

            Tub_Illust8.SetActive(false);
            Tub_Story1.SetActive(true);
            Tub_Story2.SetActive(false);

            Count = 1;


        }

        if (Count == 2)
        {

            Tub_Story1.SetActive(false);
            Tub_Story2.SetActive(true);
            Tub_Story3.SetActive(false);


        }

        if (Count == 3)
        {

            Tub_Story2.SetActive(false);
            Tub_Story3.SetActive(true);
            Tub_Story4.SetActive(false);


        }

        if (Count == 4)
        {

            Tub_Story3.SetActive(false);
            Tub_Story4.SetActive(true);
            Tub_Illust1.SetActive(false);


        }

        if (Count == 5)
        {

            Tub_Story4.SetActive(false);
            Tub_Illust1.SetActive(true);
            Tub_Illust2.SetActive(false);

        }


        if (Count == 6)
        {

            Tub_Illust1.SetActive(false);
            Tub_Illust2.SetActive(true);
            Tub_Illust3.SetActive(false);

        }


        if (Count == 7)

        {

            Tub_Illust2.SetActive(false);
            Tub_Illust3.SetActive(true);
            Tub_Illust4.SetActive(false);

        }


        if (Count == 8)

        {

            Tub_Illust3.SetActive(false);
            Tub_Illust4.SetActive(true);
            Tub_Illust5.SetActive(false);

        }


        if (Count == 9)

        {

            Tub_Illust4.SetActive(false);
            Tub_Illust5.SetActive(true);
            Tub_Illust6.SetActive(false);


        }


        if (Count == 10)

        {

            Tub_Illust5.SetActive(false);
            Tub_Illust6.SetActive(true);
            Tub_Illust7.SetActive(false);


        }


        if (Count == 11)

        {

            Tub_Illust6.SetActive(false);
            Tub_Illust7.SetActive(true);
            Tub_Illust8.SetActive(false);


        }


        // This is the last branch, so setting 12 here cannot trigger another one. A Count of 0
        // arrives from stepping back off page 1.
        if (Count == 12 || Count == 0)

        {


            Tub_Illust7.SetActive(false);
            Tub_Illust8.SetActive(true);
            Tub_Story1.SetActive(false);

            Count = 12;

        }

    }
}
