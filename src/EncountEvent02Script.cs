/*
 * Encounter hand-off into Dungeon_d01_Scene. The player and the score, button and stop canvases
 * are hidden at Start, and the level-up and piece-get canvases stay active. After a three-second
 * pause the coroutine loads the scene and re-enables every cached object. Each named object must
 * be active when Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EncountEvent02Script : MonoBehaviour
{
    GameObject player;
    GameObject scoreUI;
    GameObject buttonUI;
    GameObject stopUI1;
    GameObject stopUI2;
    GameObject lvUI;
    GameObject pGetUI;


    // Start is called before the first frame update
    void Start()
    {
        player =GameObject.Find("Player");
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
         pGetUI.SetActive(true);


        StartCoroutine(EventStart(0));
    }

    IEnumerator EventStart(float duration)
    {
        yield return new WaitForSeconds(3);
        // The switch lands on the next frame, so the re-enabling below still runs in this one.
        SceneManager.LoadScene("Dungeon_d01_Scene");
         player.SetActive(true);
         scoreUI.SetActive(true);
         buttonUI.SetActive(true);
         stopUI1.SetActive(true);
         stopUI2.SetActive(true);
         lvUI.SetActive(true);
         pGetUI.SetActive(true);
    }
}
