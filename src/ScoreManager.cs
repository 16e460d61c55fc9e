/*
 * Accumulates score through AddScore and shows it as "Sc:" with digit grouping, capping the shown
 * and reported value at 999,999,999 while the raw total keeps growing. Both totals are static and
 * carry across scenes. Start only redraws checkedScore, and ScoreReset zeroes both totals without
 * redrawing the label.
 */
using UnityEngine;
using UnityEngine.UI;
using DigitalRuby.LightningBolt;
using UnityEngine.InputSystem;
using TMPro;

public class ScoreManager : MonoBehaviour {

	public static float score;
    private TextMeshProUGUI scoreLabel;
	float UPPER_LIMIT = 999999999f;
	public static float checkedScore;

    // Start is called before the first frame update
    void Start () {
        //TextMeshProUGUIコンポーネントを取得して参照を変数に入れる
        scoreLabel = this.gameObject.GetComponent<TextMeshProUGUI>();
		scoreLabel.text = "Sc:" + checkedScore.ToString("N0");
	}

    public void AddScore (float amount) {
        score += amount;

        if (score > UPPER_LIMIT) {
			checkedScore = UPPER_LIMIT;
		}else{
			checkedScore = score;
		}

		//スコアの表示の文字を決める
		scoreLabel.text = "Sc:" + checkedScore.ToString("N0");
    }

	public static float getScore(){
		return checkedScore;
	}

	//復活　スコア初期化
    public void ScoreReset() {
        score = 0;
		checkedScore = 0;
    }
}
