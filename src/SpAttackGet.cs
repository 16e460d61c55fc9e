/*
 * On player contact, plays a pickup effect and runs a short slow motion. Time scale drops to 0.1,
 * the stop buttons and all flippers are hidden, and a dragon effect attached to chara_Asset plays.
 * Everything is restored 0.21 scaled seconds later. The private Destroy method, invoked 0.3 scaled
 * seconds after contact, calls SpAttackGo on PlayerBall's fireBall02Generator and removes the root
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpAttackGet : MonoBehaviour
{

    private GameObject spAt;

    private GameObject parent;

    public GameObject deathEffPrefab;
    private GameObject deathEff;
    public Vector3 deEf_scale = new Vector3(1f, 1f, 1f);

    //ドラゴンエフェクト
    public GameObject spAtEffPrefab;
    private GameObject spAtEff;
    public Vector3 spAtEf_scale = new Vector3(1f, 1f, 1f);

    private fireBall02Generator apAtOn;

    private GameObject stopUI1;
    private GameObject stopUI2;

    private GameObject[] FLC;
    private GameObject[] FRC;

    // Start is called before the first frame update
    void Start()
    {
        parent = this.transform.root.gameObject;

        apAtOn = GameObject.Find("PlayerBall").GetComponent<fireBall02Generator>();
    }

    private void OnTriggerEnter2D(Collider2D itemTri)
    {
        if (itemTri.gameObject.tag == "Player")
        {
            //エフェクト生成
            deathEffPrefab.transform.localScale = deEf_scale;
            deathEff = (GameObject)Instantiate(deathEffPrefab, transform.position, Quaternion.identity);
            Destroy(deathEff, deathEffPrefab.GetComponent<ParticleSystem>().main.duration);

            StartCoroutine(stopMotion(0f));

            // The 0.3 s delay outlasts the coroutine's 0.21 s, so the restore runs first.
            // Destroying the root any earlier would stop the coroutine and leave time slowed and
            // the buttons hidden.
            Invoke("Destroy", 0.3f);
        }
    }

    private void Destroy()
    {
        apAtOn.SpAttackGo();

        Destroy(parent);
    }

    IEnumerator stopMotion(float duration)
    { 

        yield return new WaitForSeconds(0f);

        Time.timeScale = 0.1f;

        stopUI1 = GameObject.Find("StopButtonCanvas1");
        stopUI1.SetActive(false);

        stopUI2 = GameObject.Find("StopButtonCanvas2");
        stopUI2.SetActive(false);

        // The flippers are found before they are hidden because tag searches skip inactive
        // objects. The saved arrays are what reactivate them later.
        FLC = GameObject.FindGameObjectsWithTag("Flipper_L");

        foreach (GameObject p in FLC)
        {
            p.SetActive(false);
        }

        FRC = GameObject.FindGameObjectsWithTag("Flipper_R");

        foreach (GameObject f in FRC)
        {
            f.SetActive(false);
        }

        //spAt effect
        spAtEffPrefab.transform.localScale = spAtEf_scale;
        spAtEff = (GameObject)Instantiate(spAtEffPrefab, transform.position, Quaternion.identity);
        Destroy(spAtEff, spAtEffPrefab.GetComponent<ParticleSystem>().main.duration);
        spAtEff.transform.parent = GameObject.Find("chara_Asset").transform;


        // At a time scale of 0.1, this pause lasts about 2.1 real seconds.
        yield return new WaitForSeconds(0.21f);

        stopUI1.SetActive(true);
        stopUI2.SetActive(true);

        foreach (GameObject pp in FLC)
        {
            pp.SetActive(true);
        }

        foreach (GameObject ff in FRC)
        {
            ff.SetActive(true);
        }

        Time.timeScale = 1f;
    }
}
