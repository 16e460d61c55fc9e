using UnityEngine;

/// <summary>
/// Item dropped by a defeated enemy (tagged DropItem): taken when the player or sub-player touches
/// it, adding its level-scaled score and experience.
/// </summary>
public class DropItemHealth : MonoBehaviour
{
    private GameObject parent;
    public float scoreValue;
    private ScoreManager sm;
    private LevelManager lm;
    private ScoreBonusManager sbm;
    private float scoreFinal;
    /// <summary>
    /// Static like the enemies' multipliers, and separate from them, so it is set and reset on its own.
    /// </summary>
    private static float scoreBonus = 1.0f;

    void Start()
    {
        sm = GameObject.Find("ScoreLabel").GetComponent<ScoreManager>();
        lm = GameObject.Find("LevelLabel").GetComponent<LevelManager>();
        sbm = GameObject.Find("ScoreBonusLabel").GetComponent<ScoreBonusManager>();
        parent = transform.root.gameObject;
    }

    public void LevelCheck3(int lv)
    {
        scoreBonus = ItemHealth.LevelBonus(lv, scoreBonus);
        sbm.bonusScore(scoreBonus);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer")
        {
            ItemGet();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision_ex)
    {
        if (collision_ex.gameObject.tag == "Player" || collision_ex.gameObject.tag == "SubPlayer")
        {
            ItemGet();
        }
    }

    /// <summary>
    /// Adds scoreValue times the multiplier to the score and the experience, then removes the root.
    /// </summary>
    void ItemGet()
    {
        scoreFinal = scoreValue * scoreBonus;
        sm.AddScore(scoreFinal);
        lm.ExpScore(scoreFinal);
        Destroy(parent);
    }

    public void ScoreBonusReset()
    {
        scoreBonus = 1.0f;
    }
}
