/*
 * Keeps the stored high score on the results screen. Start reads the finished run's score and
 * level from ScoreManager and LevelManager, seeds any missing PlayerPrefs keys, and picks the
 * high-score effect that matches the system language. Each Update compares the run against the
 * saved best, saves and celebrates a new record, redraws both labels, and unlocks gallery entries
 * once the saved best passes fixed thresholds.
 */
using UnityEngine;
using TMPro;

public class HighScoreManager : MonoBehaviour
{
    //ハイスコア　数値格納
    float highscore;

    /// <summary>
    /// Level reached in this run. It is saved together with the score, but only when the score sets
    /// a record.
    /// </summary>
    int highLevelup;
    string highTime;

    //ハイスコアラベルのテキスト取得
    TextMeshProUGUI HighScoreLabel;
    public TextMeshProUGUI HighScoreTimeLabel;

    //ハイスコアのSE
    AudioSource highScoreSE;

    //ギャラリー解放用
    GalleryFlags GF;

    //HighScoreEffect_On
    public GameObject local_En;
    public GameObject local_Jp;
    public GameObject local_CnS;
    public GameObject local_CnT;

    HighScoreEffect_On HSEOn_en;
    HighScoreEffect_On HSEOn_jp;
    HighScoreEffect_On HSEOn_cnS;
    HighScoreEffect_On HSEOn_cnT;

    HighScoreEffect_On HSEOn;


    /// <summary>
    /// One flag per gallery threshold, so each GalleryFlagNN_On call happens at most once per
    /// instance. A reloaded scene calls them again.
    /// </summary>
    bool flag11 = true;
    bool flag12 = true;
    bool flag13 = true;
    bool flag14 = true;
    bool flag15 = true;
    bool flag16 = true;

    // Start is called before the first frame update
    void Start()
    {
        highScoreSE = GetComponent<AudioSource>();

        HSEOn_en = local_En.GetComponent<HighScoreEffect_On>();
        HSEOn_jp = local_Jp.GetComponent<HighScoreEffect_On>();
        HSEOn_cnS = local_CnS.GetComponent<HighScoreEffect_On>();
        HSEOn_cnT = local_CnT.GetComponent<HighScoreEffect_On>();

        GF = GameObject.Find ("GalleryFlags").GetComponent<GalleryFlags>();

        //ハイスコア計算処理
        highscore = ScoreManager.getScore();

        highLevelup = LevelManager.getLevel();
        
        //ハイスコアの保存がなかった時の処理
        if(!PlayerPrefs.HasKey("HighScore"))
        {
            PlayerPrefs.SetFloat("HighScore",0);
        } 
        if(!PlayerPrefs.HasKey("HighLevelup"))
        {
            PlayerPrefs.SetInt("HighLevelup",1);
        }

        // English is the fallback. Since systemLanguage holds a single value, at most one branch
        // below applies. For plain Chinese, an index of 0 picks Simplified and 1 picks
        // Traditional; any other index keeps English.
        HSEOn = HSEOn_en;

        if(Application.systemLanguage == SystemLanguage.Japanese ){
            HSEOn = HSEOn_jp;
        }
        if(Application.systemLanguage == SystemLanguage.ChineseSimplified ){
            HSEOn = HSEOn_cnS;
        }
        if(Application.systemLanguage == SystemLanguage.ChineseTraditional ){
            HSEOn = HSEOn_cnT;
        }
        if(Application.systemLanguage == SystemLanguage.Chinese ){
            int index_local = Change_cnS_cnT.cnS_cnT_cangeFlag_Throw();

            if(index_local == 0){
                HSEOn = HSEOn_cnS;
            }
            if(1 == index_local){
                HSEOn = HSEOn_cnT;
            }


        }
        Debug.Log(highscore);
    }

    // Update is called once per frame
    void Update()
    {
        //ハイスコアの元より自分の点数が高い

         if (highscore > PlayerPrefs.GetFloat("HighScore"))
         {
             // After the record is written, the comparison above fails on later frames, so the
             // sound and effect fire once per new record.
             PlayerPrefs.SetFloat("HighScore",highscore);
             PlayerPrefs.SetInt("HighLevelup",highLevelup);

             highTime = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");    // 日付文字列の取得
             PlayerPrefs.SetString("HighTime",highTime);

             highScoreSE.PlayOneShot(highScoreSE.clip);
             HSEOn.HighScoreEffectOn ();
         }
         
         //ハイスコアラベルコンポーネントから取得して変数へ
         HighScoreLabel = gameObject.GetComponent<TextMeshProUGUI>();

         //ラベルのテキストプロパティへPlayerPrefsから取得して代入
         HighScoreLabel.text = "Lv." +  PlayerPrefs.GetInt("HighLevelup") + " / Sc:" + PlayerPrefs.GetFloat("HighScore").ToString("N0");
         HighScoreTimeLabel.text = PlayerPrefs.GetString("HighTime");


         // The thresholds read the saved best, not this run, so an earlier record also unlocks
         // them. Example: a stored 120000 triggers flags 11 and 12 on the first frame and no
         // others.
         if (PlayerPrefs.GetFloat("HighScore") >= 50000 && flag11){
             GF.GalleryFlag11_On();
             flag11 = false;
         } 
         if (PlayerPrefs.GetFloat("HighScore") >= 100000 && flag12){
             GF.GalleryFlag12_On();
             flag12 = false;
         } 
         if (PlayerPrefs.GetFloat("HighScore") >= 150000 && flag13){
             GF.GalleryFlag13_On();
             flag13 = false;
         } 
         if (PlayerPrefs.GetFloat("HighScore") >= 200000 && flag14){
             GF.GalleryFlag14_On();
             flag14 = false;
         }
         if (PlayerPrefs.GetFloat("HighScore") >= 250000 && flag15){
             GF.GalleryFlag15_On();
             flag15 = false;
         } 
         if (PlayerPrefs.GetFloat("HighScore") >= 300000 && flag16){
             GF.GalleryFlag16_On();
             flag16 = false;
         }  

    }
}
