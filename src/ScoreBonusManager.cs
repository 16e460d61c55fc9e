using UnityEngine;
using TMPro;

/// <summary>
/// Shows the current score multiplier as "×" followed by one decimal place.
/// </summary>
public class ScoreBonusManager : MonoBehaviour {
    private TextMeshProUGUI sbLabel;
    private float bonus = 1;

    // Start is called before the first frame update
    void Start() {
        //TextMeshProUGUIコンポーネントを取得して参照を変数に入れる
        sbLabel = this.gameObject.GetComponent<TextMeshProUGUI>();

        //スコアの表示の文字を決める
        sbLabel.text = "×" + bonus.ToString("f1");
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Replaces the displayed value rather than adding to it; for example 1.5 shows as "×1.5".
    /// </summary>
    public void bonusScore(float amount) {
        bonus = amount;
        sbLabel.text = "×" + bonus.ToString("f1");
    }
}
