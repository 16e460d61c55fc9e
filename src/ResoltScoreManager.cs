using UnityEngine;
using TMPro;

/// <summary>
/// Shows this run's level and score, plus the current time, on the result screen.
/// </summary>
public class ResoltScoreManager : MonoBehaviour
{
    //リザルトスコア　数値格納
    float resoltScore;

    int resoltLevelUp;

    //リザルトスコアラベルのテキスト取得
    TextMeshProUGUI ResoltScoreLabel;
    public TextMeshProUGUI ThisScoreTimeLabel;

    // Start is called before the first frame update
    void Start()
    {
             resoltScore = ScoreManager.getScore();

             resoltLevelUp = LevelManager.getLevel();

             ResoltScoreLabel = gameObject.GetComponent<TextMeshProUGUI>();
             // "N0" adds thousands separators and no decimals. For example, 123456 becomes
             // "123,456".
             ResoltScoreLabel.text = "Lv." + resoltLevelUp + " / Sc:" + resoltScore.ToString("N0");

             ThisScoreTimeLabel.text = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");    // 日付文字列の取得
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
