/*
 * Restarts the run from OutField_a_Scene when the player confirms. Start caches the score and
 * level managers, one object for each of five health tags, the fade panel and the tap sound. An
 * input handler calls OnClick once. OnClick fades the screen and the music, and half a second
 * later GameTryChange loads the scene and resets score, level and bonuses.
 */
using UnityEngine.InputSystem;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameRetry : MonoBehaviour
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
    /// Set true in Start and cleared after the first input, so repeated presses start only one
    /// retry. OnClick itself does not check it.
    /// </summary>
    bool One;

    InputAction retry_bt;
    InputAction retry_kb;

    // Start is called before the first frame update
    void Start()
    {
       scoreManager = GameObject.Find ("ScoreLabel").GetComponent<ScoreManager>();
       levelManager = GameObject.Find ("LevelLabel").GetComponent<LevelManager>();
       // FindGameObjectWithTag returns a single object, so only that instance is reset later. Each
       // tag needs an active object when Start runs.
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

    public void OnAction()
    {
        if(One == true) {
        OnClick();
        One = false;}
    }

    public void OnKB_GameStart()
    {
        if(One == true) {
        OnClick();
        One = false;}
    }



    public void OnClick()
    {
      fade.StartFadeOut(0.5f);
      tapSE.PlayOneShot(tapSE.clip);
      // Found by the "Audio" tag at click time, so a tagged object with AudioFade must exist by
      // then.
      af = GameObject.FindGameObjectWithTag ("Audio").GetComponent<AudioFade>();
      af.AudioFadeOut();
      // Invoke looks the method up by name, so renaming GameTryChange requires changing this
      // string.
      Invoke("GameTryChange",0.5f);
    }

    void GameTryChange()
    {

        // The resets below run in this frame, before the scene switch on the next one.
        SceneManager.LoadScene ( "OutField_a_Scene");

        scoreManager.ScoreReset();
        levelManager.LevelReset();
        enemyHealth.ScoreBonusReset();
        itemHealth.ScoreBonusReset();
        dropItemHealth.ScoreBonusReset();
        bossEnemyHealth.ScoreBonusReset();
        encountEnemyHealth.ScoreBonusReset();
    }
}
