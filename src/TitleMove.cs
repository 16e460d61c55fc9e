/*
 * Returns to TitleScene2 and clears run state when the player backs out. Start caches the score
 * and level managers, one tagged object for each of the five health types, the fade panel and this
 * object's tap sound. OnSpecial1 or OnKB_Back calls OnClick once. OnClick starts the fade, plays
 * the tap, fades the music and schedules TitleChange 0.5 seconds later.
 */
using UnityEngine.InputSystem;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleMove : MonoBehaviour
{
    ScoreManager scoreManager;
    LevelManager levelManager;
    EnemyHealth enemyHealth;
    ItemHealth itemHealth;
    DropItemHealth dropItemHealth;
    BossEnemyHealth bossEnemyHealth;
    EncountEnemyHealth encountEnemyHealth;
    ScoreBonusManager scoreBonusManager;

    FadeOutManager fade;
    AudioSource tapSE;
    AudioFade af;

    /// <summary>
    /// Cleared after the first input, so a repeated key triggers only one transition. OnClick is
    /// also public and does not check it.
    /// </summary>
    bool One;

    InputAction title_bt;
    InputAction title_kb;

    // Start is called before the first frame update
    void Start()
    {
       scoreManager = GameObject.Find ("ScoreLabel").GetComponent<ScoreManager>();
       levelManager = GameObject.Find ("LevelLabel").GetComponent<LevelManager>();
       enemyHealth = GameObject.FindGameObjectWithTag ("Enemy").GetComponent<EnemyHealth>();
       itemHealth = GameObject.FindGameObjectWithTag ("Item").GetComponent<ItemHealth>();
       dropItemHealth = GameObject.FindGameObjectWithTag ("DropItem").GetComponent<DropItemHealth>();
       bossEnemyHealth = GameObject.FindGameObjectWithTag ("BossEnemy").GetComponent<BossEnemyHealth>();
       encountEnemyHealth = GameObject.FindGameObjectWithTag ("EncountEnemy").GetComponent<EncountEnemyHealth>();

       fade = GameObject.Find ("FadeOutPanel_Black").GetComponent<FadeOutManager>();

       tapSE = GetComponent<AudioSource>();

       One = true;
       gameObject.GetComponent<PlayerInput>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnSpecial1()
    {
        if(One == true) {
        OnClick();
        One = false;}
    }

    public void OnKB_Back()
    {
        if(One == true) {
        OnClick();
        One = false;}
    }



    public void OnClick()
    {
      fade.StartFadeOut(0.5f);
      tapSE.PlayOneShot(tapSE.clip);
      // Found by the "Audio" tag each time, so an object with that tag and an AudioFade must exist
      // when clicked.
      af = GameObject.FindGameObjectWithTag ("Audio").GetComponent<AudioFade>();
      af.AudioFadeOut();
      // Invoke calls by method name, so renaming TitleChange requires changing this string.
      Invoke("TitleChange",0.5f);
    }

    void TitleChange()
    {
        SceneManager.LoadScene ("TitleScene2");
        // These resets run in this frame, before the switch on the next one. They reach only the
        // instances cached in Start.
        scoreManager.ScoreReset();
        levelManager.LevelReset();
        enemyHealth.ScoreBonusReset();
        itemHealth.ScoreBonusReset();
        dropItemHealth.ScoreBonusReset();
        bossEnemyHealth.ScoreBonusReset();
        encountEnemyHealth.ScoreBonusReset();
    }


}
