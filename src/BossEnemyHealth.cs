/*
 * Tracks a boss's hit points, mirrors them on hpSlider, and runs the win sequence when they reach
 * zero. Each qualifying contact removes one point. The final hit slows time to a tenth, hides the
 * stop buttons and flippers, fades the audio and spawns a death effect. It also adds the score
 * scaled by the shared level bonus and sets the chosen gallery flags. A chain of Invokes through
 * BossDestry1, BossDestry2 and BossDestry3 then fades the screen, restores time and the hidden
 * objects, and loads the BossWinEvent scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BossEnemyHealth : MonoBehaviour
{
    private int levelcheck = 1;
    public GameObject enemy;
    private GameObject parent;
    public int enemyHP;
    public float scoreValue;
    private ScoreManager sm;
    private LevelManager lm;
    private ScoreBonusManager sbm;
    private float scoreFinal;
    /// <summary>
    /// This field is static, so one value is shared by every BossEnemyHealth. It survives scene
    /// loads until LevelCheck4 or ScoreBonusReset changes it.
    /// </summary>
    private static float scoreBonus = 1.0f;
    public Slider hpSlider;
    private Collider2D enemyColl;
    /// <summary>
    /// Seconds of player contact counted by OnCollisionStay2D. Once it reaches timeToFall (3 s),
    /// the collider is switched off.
    /// </summary>
    private float totalTime;
    private float timeToFall = 3.0f;
    private BossWarp_On warp;
    public Vector3 deEf_scale = new Vector3(1, 1, 1);
    public GameObject deathEffPrefab;
    private GameObject deathEff;
    private AudioFade af;
    private ef_BossStage_Off efBsOff;
    private PlayerBallPosition pbp;
    private FadeOutManager fade;
    private BossWin_Exit_Block_On bwebOn;
    private GalleryFlags GF;
    private WorldGalleryFlags WGF;
    public bool galleryflag09;
    public bool galleryflag10;
    public bool Wgalleryflag2;
    public bool Wgalleryflag3;
    public bool Wgalleryflag4;
    public bool exBoss1_Won;
    public bool exBoss2_Won;
    public bool exBoss3_Won;
    /// <summary>
    /// Kept as fields because GameObject.Find only locates active objects. Once hidden, these
    /// canvases could not be found again for BossDestry3 to re-enable.
    /// </summary>
    GameObject stopUI1;
    GameObject stopUI2;
    /// <summary>
    /// FindGameObjectsWithTag also returns only active objects, so the hidden flippers are
    /// remembered here for reactivation.
    /// </summary>
    private GameObject[] FLC;
    private GameObject[] FRC;

    /// <summary>
    /// Scene objects are looked up by exact name, so each must exist and be active when Start runs,
    /// or the GetComponent call throws. The slider range is taken from the inspector enemyHP, so a
    /// full bar means full health.
    /// </summary>
    void Start()
    {
        sm = GameObject.Find("ScoreLabel").GetComponent<ScoreManager>();
        lm = GameObject.Find("LevelLabel").GetComponent<LevelManager>();
        sbm = GameObject.Find("ScoreBonusLabel").GetComponent<ScoreBonusManager>();
        pbp = GameObject.Find("PlayerBall").GetComponent<PlayerBallPosition>();
        bwebOn = GameObject.Find("Win_Exit_Block").GetComponent<BossWin_Exit_Block_On>();
        GF = GameObject.Find("GalleryFlags").GetComponent<GalleryFlags>();
        WGF = GameObject.Find("WorldGalleryFlags").GetComponent<WorldGalleryFlags>();
        // transform.root is the topmost object in this hierarchy, and BossDestry3 hides it as a
        // whole.
        parent = transform.root.gameObject;
        enemyColl = GetComponent<Collider2D>();
        fade = GameObject.Find("FadeOutPanel_White").GetComponent<FadeOutManager>();
        hpSlider.maxValue = enemyHP;
        hpSlider.value = enemyHP;
    }

    /// <summary>
    /// Maps a level to the static multiplier and passes it to the bonus label. Levels 2 to 9 give
    /// 1.1 to 1.8 in steps of 0.1. Levels 10 to 94 start at 2.0 and rise 0.1 every five levels,
    /// reaching 3.6. Levels 95 to 99 give 3.7, 3.7, 3.8, 3.9 and 4.0. Any other value, including 1,
    /// keeps the previous multiplier. For example, lv 23 gives 2.2.
    /// </summary>
    public void LevelCheck4(int lv)
    {
        levelcheck = lv;
        if (levelcheck == 2) scoreBonus = 1.1f;
        if (levelcheck == 3) scoreBonus = 1.2f;
        if (levelcheck == 4) scoreBonus = 1.3f;
        if (levelcheck == 5) scoreBonus = 1.4f;
        if (levelcheck == 6) scoreBonus = 1.5f;
        if (levelcheck == 7) scoreBonus = 1.6f;
        if (levelcheck == 8) scoreBonus = 1.7f;
        if (levelcheck == 9) scoreBonus = 1.8f;
        if (levelcheck == 10) scoreBonus = 2.0f;
        if (levelcheck == 11) scoreBonus = 2.0f;
        if (levelcheck == 12) scoreBonus = 2.0f;
        if (levelcheck == 13) scoreBonus = 2.0f;
        if (levelcheck == 14) scoreBonus = 2.0f;
        if (levelcheck == 15) scoreBonus = 2.1f;
        if (levelcheck == 16) scoreBonus = 2.1f;
        if (levelcheck == 17) scoreBonus = 2.1f;
        if (levelcheck == 18) scoreBonus = 2.1f;
        if (levelcheck == 19) scoreBonus = 2.1f;
        if (levelcheck == 20) scoreBonus = 2.2f;
        if (levelcheck == 21) scoreBonus = 2.2f;
        if (levelcheck == 22) scoreBonus = 2.2f;
        if (levelcheck == 23) scoreBonus = 2.2f;
        if (levelcheck == 24) scoreBonus = 2.2f;
        if (levelcheck == 25) scoreBonus = 2.3f;
        if (levelcheck == 26) scoreBonus = 2.3f;
        if (levelcheck == 27) scoreBonus = 2.3f;
        if (levelcheck == 28) scoreBonus = 2.3f;
        if (levelcheck == 29) scoreBonus = 2.3f;
        if (levelcheck == 30) scoreBonus = 2.4f;
        if (levelcheck == 31) scoreBonus = 2.4f;
        if (levelcheck == 32) scoreBonus = 2.4f;
        if (levelcheck == 33) scoreBonus = 2.4f;
        if (levelcheck == 34) scoreBonus = 2.4f;
        if (levelcheck == 35) scoreBonus = 2.5f;
        if (levelcheck == 36) scoreBonus = 2.5f;
        if (levelcheck == 37) scoreBonus = 2.5f;
        if (levelcheck == 38) scoreBonus = 2.5f;
        if (levelcheck == 39) scoreBonus = 2.5f;
        if (levelcheck == 40) scoreBonus = 2.6f;
        if (levelcheck == 41) scoreBonus = 2.6f;
        if (levelcheck == 42) scoreBonus = 2.6f;
        if (levelcheck == 43) scoreBonus = 2.6f;
        if (levelcheck == 44) scoreBonus = 2.6f;
        if (levelcheck == 45) scoreBonus = 2.7f;
        if (levelcheck == 46) scoreBonus = 2.7f;
        if (levelcheck == 47) scoreBonus = 2.7f;
        if (levelcheck == 48) scoreBonus = 2.7f;
        if (levelcheck == 49) scoreBonus = 2.7f;
        if (levelcheck == 50) scoreBonus = 2.8f;
        if (levelcheck == 51) scoreBonus = 2.8f;
        if (levelcheck == 52) scoreBonus = 2.8f;
        if (levelcheck == 53) scoreBonus = 2.8f;
        if (levelcheck == 54) scoreBonus = 2.8f;
        if (levelcheck == 55) scoreBonus = 2.9f;
        if (levelcheck == 56) scoreBonus = 2.9f;
        if (levelcheck == 57) scoreBonus = 2.9f;
        if (levelcheck == 58) scoreBonus = 2.9f;
        if (levelcheck == 59) scoreBonus = 2.9f;
        if (levelcheck == 60) scoreBonus = 3.0f;
        if (levelcheck == 61) scoreBonus = 3.0f;
        if (levelcheck == 62) scoreBonus = 3.0f;
        if (levelcheck == 63) scoreBonus = 3.0f;
        if (levelcheck == 64) scoreBonus = 3.0f;
        if (levelcheck == 65) scoreBonus = 3.1f;
        if (levelcheck == 66) scoreBonus = 3.1f;
        if (levelcheck == 67) scoreBonus = 3.1f;
        if (levelcheck == 68) scoreBonus = 3.1f;
        if (levelcheck == 69) scoreBonus = 3.1f;
        if (levelcheck == 70) scoreBonus = 3.2f;
        if (levelcheck == 71) scoreBonus = 3.2f;
        if (levelcheck == 72) scoreBonus = 3.2f;
        if (levelcheck == 73) scoreBonus = 3.2f;
        if (levelcheck == 74) scoreBonus = 3.2f;
        if (levelcheck == 75) scoreBonus = 3.3f;
        if (levelcheck == 76) scoreBonus = 3.3f;
        if (levelcheck == 77) scoreBonus = 3.3f;
        if (levelcheck == 78) scoreBonus = 3.3f;
        if (levelcheck == 79) scoreBonus = 3.3f;
        if (levelcheck == 80) scoreBonus = 3.4f;
        if (levelcheck == 81) scoreBonus = 3.4f;
        if (levelcheck == 82) scoreBonus = 3.4f;
        if (levelcheck == 83) scoreBonus = 3.4f;
        if (levelcheck == 84) scoreBonus = 3.4f;
        if (levelcheck == 85) scoreBonus = 3.5f;
        if (levelcheck == 86) scoreBonus = 3.5f;
        if (levelcheck == 87) scoreBonus = 3.5f;
        if (levelcheck == 88) scoreBonus = 3.5f;
        if (levelcheck == 89) scoreBonus = 3.5f;
        if (levelcheck == 90) scoreBonus = 3.6f;
        if (levelcheck == 91) scoreBonus = 3.6f;
        if (levelcheck == 92) scoreBonus = 3.6f;
        if (levelcheck == 93) scoreBonus = 3.6f;
        if (levelcheck == 94) scoreBonus = 3.6f;
        if (levelcheck == 95) scoreBonus = 3.7f;
        if (levelcheck == 96) scoreBonus = 3.7f;
        if (levelcheck == 97) scoreBonus = 3.8f;
        if (levelcheck == 98) scoreBonus = 3.9f;
        if (levelcheck == 99) scoreBonus = 4.0f;

        // Sent even when no branch matched, so the label then shows the unchanged multiplier.
        sbm.bonusScore(scoreBonus);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A contact from any of these four tags costs exactly one point, whatever its speed.
        if ((collision.gameObject.tag == "Player") ||
            (collision.gameObject.tag == "SubPlayer") ||
            (collision.gameObject.tag == "PlayerFireball") ||
            (collision.gameObject.tag == "Bomb"))
        {
            enemyHP--;
            hpSlider.value = enemyHP;

            // This is an equality test, so only the hit that lands HP on exactly zero starts the
            // win sequence. The collider is disabled below, so later contacts cannot reach this
            // branch again.
            if (enemyHP == 0)
            {
                // At 0.1 the game runs ten times slower, and Invoke delays count scaled time. So
                // the 0.1 + 0.2 + 0.2 chain below takes about 5 real seconds.
                Time.timeScale = 0.1f;
                bwebOn.BossExitBlockOn();
                // Each canvas is captured before it is hidden, so BossDestry3 can re-enable it
                // through the stored reference.
                stopUI1 = GameObject.Find("StopButtonCanvas1");
                stopUI1.SetActive(false);
                stopUI2 = GameObject.Find("StopButtonCanvas2");
                stopUI2.SetActive(false);

                FLC = GameObject.FindGameObjectsWithTag("Flipper_L");
                FRC = GameObject.FindGameObjectsWithTag("Flipper_R");
                foreach (GameObject h in FLC) h.SetActive(false);
                foreach (GameObject g in FRC) g.SetActive(false);
                // Looked up at the moment of death rather than in Start, so an object tagged Audio
                // must exist then.
                af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
                af.AudioFadeOut();
                enemyColl.enabled = false;
                // Writes the scale onto the prefab itself before cloning. The copy, and any later
                // clone of that prefab, gets deEf_scale.
                deathEffPrefab.transform.localScale = deEf_scale;
                deathEff = Instantiate(deathEffPrefab, transform.position, Quaternion.identity);
                // The lifetime is the particle system's main duration in scaled time. Under the
                // 0.1 time scale, it lasts ten times as many real seconds.
                Destroy(deathEff, deathEffPrefab.GetComponent<ParticleSystem>().main.duration);

                // Example: a scoreValue of 1000 with the level-23 bonus of 2.2 adds 2200 to both
                // the score and experience.
                scoreFinal = scoreValue * scoreBonus;
                Debug.Log("enemy_sb" + scoreBonus);
                Debug.Log("enemy_sf" + scoreFinal);
                sm.AddScore(scoreFinal);
                lm.ExpScore(scoreFinal);
                // Each inspector flag independently unlocks its own entry, and several may be set
                // on one boss.
                if (galleryflag09)
                {
                    GF.GalleryFlag09_On();
                    Debug.Log("ピース9ゲット");
                }
                if (galleryflag10)
                {
                    GF.GalleryFlag10_On();
                    Debug.Log("ピース10ゲット");
                }
                if (Wgalleryflag2)
                {
                    WGF.WorldGalleryFlag02_On();
                }
                if(Wgalleryflag3)
                {
                    WGF.WorldGalleryFlag03_On();
                }
                if(Wgalleryflag4)
                {
                    WGF.WorldGalleryFlag04_On();
                }
                if (exBoss1_Won)
                {
                    GF.ExBoss1Won_On();
                }
                if (exBoss2_Won)
                {
                    GF.ExBoss2Won_On();
                }
                if (exBoss3_Won)
                {
                    GF.ExBoss3Won_On();
                }

                // Starts the timed exit chain. Each step schedules the next, so they run in order.
                Invoke("BossDestry1", 0.1f);
            }
        }
    }
    /// <summary>
    /// This step only delays, adding another 0.2 s of scaled time before the fade begins.
    /// </summary>
    void BossDestry1()
    {
                      Invoke("BossDestry2", 0.2f);
    }

    void BossDestry2()
    {
        // The fade starts 0.3 s of scaled time after death.
        fade.StartFadeOut(0.5f);
        Invoke("BossDestry3", 0.2f);
    }

    /// <summary>
    /// Time scale is global and persists into the loaded scene, so it is restored first. LoadScene
    /// completes after the current frame, so the lines after it still run and re-enable the stop
    /// buttons and flippers.
    /// </summary>
    void BossDestry3()
    {
        Time.timeScale = 1f;
        // Hides the whole hierarchy under the root, including this object.
        parent.SetActive(false);
        pbp.BossBattle_win();
        SceneManager.LoadScene("BossWinEvent");
        stopUI1.SetActive(true);
        stopUI2.SetActive(true);
        foreach (GameObject h in FLC) h.SetActive(true);
        foreach (GameObject g in FRC) g.SetActive(true);
    }
    /// <summary>
    /// Only resets the static value; the bonus label is not updated here.
    /// </summary>
    public void ScoreBonusReset ()
    {
        scoreBonus = 1f;
    }

    /// <summary>
    /// Accumulates time while the player stays in contact. After three seconds, the collider is
    /// turned off so the player passes through, and throughOff restores it two seconds later.
    /// totalTime is not cleared when contact ends, so separate touches add up toward the three
    /// seconds.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            totalTime += Time.deltaTime;
            if (totalTime >= timeToFall)
            {
                enemyColl.enabled = false;
                Debug.Log("オフ");
                Invoke("throughOff", 2.0f);
            }
        }
    }
    /// <summary>
    /// Clears the accumulated contact time so the next three-second count starts from zero.
    /// </summary>
    private void throughOff()
    {
        totalTime = 0;
        enemyColl.enabled = true;
        Debug.Log("オン");
    }
}
