/*
 * Runs a timed hand-off after a boss win. Start hides the player and the HUD canvases. The
 * coroutine then waits, fades to black, loads OutField_a_Scene and re-enables everything it hid.
 * References are stored in fields because GameObject.Find only returns active objects, so a hidden
 * object could not be found again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine.Unity;

public class BossWinEventScript : MonoBehaviour
{
    GameObject player;
    GameObject scoreUI;
    GameObject buttonUI;
    GameObject stopUI1;
    GameObject stopUI2;
    GameObject lvUI;
    GameObject pGetUI;
    GameObject zankiUI;

    GameObject camera_a;

    FadeOutManager fade;
    

    // Start is called before the first frame update
    void Start()
    {
        player =GameObject.Find("Player");
         // Each Find here needs the named object to exist and be active. If one is missing, Find
         // returns null and SetActive throws.
         player.SetActive(false);

         scoreUI =GameObject.Find("ScoreCanvas");
         scoreUI.SetActive(false);

         buttonUI =GameObject.Find("ButtonCanvas");
         buttonUI.SetActive(false);

         stopUI1 =GameObject.Find("StopButtonCanvas1");
         stopUI1.SetActive(false);

         stopUI2 =GameObject.Find("StopButtonCanvas2");
         stopUI2.SetActive(false);

         lvUI =GameObject.Find("LvUpCanvas");
         lvUI.SetActive(true);

         pGetUI =GameObject.Find("PieceGetCanvas");
         pGetUI.SetActive(false);

         zankiUI =GameObject.Find("ZankiCanvas");
         zankiUI.SetActive(false);

        fade = GameObject.Find ("FadeOutPanel_Black").GetComponent<FadeOutManager>();

        StartCoroutine(EventStart(0));
    }

    IEnumerator EventStart(float duration)
    {
        yield return new WaitForSeconds(5.2f);
        
        fade.StartFadeOut(0.5f);

        // This wait starts after StartFadeOut(0.5f), which gives the fade time to run before the
        // scene changes.
        yield return new WaitForSeconds(0.8f);
        SceneManager.LoadScene("OutField_a_Scene");
         // LoadScene switches scenes on the following frame, so these lines still run now and
         // restore the hidden objects.
         player.SetActive(true);
         scoreUI.SetActive(true);
         buttonUI.SetActive(true);
         stopUI1.SetActive(true);
         stopUI2.SetActive(true);
         lvUI.SetActive(true);
         pGetUI.SetActive(true);
         zankiUI.SetActive(true);
    }
}
