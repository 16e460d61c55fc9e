/*
 * Scores a field item once the player side touches it. Start looks up the score, level and bonus
 * managers by object name. A collision or trigger from an object tagged Player, SubPlayer or
 * PlayerFireball then calls ItemGet, which scales scoreValue by the shared multiplier, adds the
 * same amount to score and experience, and destroys the item's root object. The multiplier is one
 * static value for every ItemHealth: LevelCheck2 on any instance sets it through the LevelBonus
 * table, which DropItemHealth also uses, and ScoreBonusReset puts it back to 1. Start must run
 * before a hit or LevelCheck2, since both use the managers it finds.
 */
using UnityEngine;

/// <summary>
/// Field item (tagged Item, such as the apples AppleGenerator scatters): a hit by the player,
/// sub-player or a player fireball adds its level-scaled score and experience and removes it.
/// </summary>
public class ItemHealth : MonoBehaviour
{
    /// <summary>
    /// The topmost ancestor, which may not be this object: if the item sits under another object,
    /// ItemGet destroys that whole tree.
    /// </summary>
    private GameObject parent;
    /// <summary>
    /// Base points before the multiplier; OpeningField's apple uses 500.
    /// </summary>
    public float scoreValue;
    /// <summary>
    /// These three are null until Start has run, so ItemGet or LevelCheck2 before then throws
    /// NullReferenceException.
    /// </summary>
    private ScoreManager sm;
    private LevelManager lm;
    private ScoreBonusManager sbm;
    /// <summary>
    /// Holds only the last pickup's scaled amount; nothing else in the class reads it.
    /// </summary>
    private float scoreFinal;
    /// <summary>
    /// Static like the enemies' multipliers, and separate from them, so it is set and reset on its own.
    /// </summary>
    private static float scoreBonus = 1.0f;

    void Start()
    {
        // GameObject.Find sees only active objects. If a label is missing or inactive it returns
        // null, GetComponent on it throws, and the fields after it stay unset.
        sm = GameObject.Find("ScoreLabel").GetComponent<ScoreManager>();
        lm = GameObject.Find("LevelLabel").GetComponent<LevelManager>();
        sbm = GameObject.Find("ScoreBonusLabel").GetComponent<ScoreBonusManager>();
        parent = transform.root.gameObject;
    }

    /// <summary>
    /// The static changes for every item, whichever instance is called, and the bonus label is
    /// updated to match. Level 1 or an unlisted level keeps the current multiplier, so only
    /// ScoreBonusReset brings it back to 1.0.
    /// </summary>
    public void LevelCheck2(int lv)
    {
        scoreBonus = LevelBonus(lv, scoreBonus);
        sbm.bonusScore(scoreBonus);
    }

    /// <summary>
    /// The same level-to-multiplier table as the enemy versions, shared with DropItemHealth. Level 1
    /// and out-of-range levels keep the previous value.
    /// </summary>
    public static float LevelBonus(int levelcheck, float scoreBonus)
    {
        // These are independent ifs on one value, so at most one matches, and with no match the
        // value passed in comes back. Levels 2 to 9 step by 0.1 from 1.1 to 1.8.
        if (levelcheck == 2) scoreBonus = 1.1f;
        if (levelcheck == 3) scoreBonus = 1.2f;
        if (levelcheck == 4) scoreBonus = 1.3f;
        if (levelcheck == 5) scoreBonus = 1.4f;
        if (levelcheck == 6) scoreBonus = 1.5f;
        if (levelcheck == 7) scoreBonus = 1.6f;
        if (levelcheck == 8) scoreBonus = 1.7f;
        if (levelcheck == 9) scoreBonus = 1.8f;
        // Level 10 jumps from 1.8 to 2.0, skipping 1.9. From here the value rises 0.1 every five
        // levels, so levels 10 to 14 give 2.0, 15 to 19 give 2.1, and 37 gives 2.5.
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
        // Only 95 and 96 form the last band at 3.7. Levels 97, 98 and 99 then add 0.1 each,
        // reaching 4.0 at 99, and level 100 or more keeps the previous value.
        if (levelcheck == 95) scoreBonus = 3.7f;
        if (levelcheck == 96) scoreBonus = 3.7f;
        if (levelcheck == 97) scoreBonus = 3.8f;
        if (levelcheck == 98) scoreBonus = 3.9f;
        if (levelcheck == 99) scoreBonus = 4.0f;
        return scoreBonus;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A physical collision and a trigger contact lead to the same pickup; any other tag is
        // ignored.
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer" || collision.gameObject.tag == "PlayerFireball")
        {
            ItemGet();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision_ex)
    {
        if (collision_ex.gameObject.tag == "Player" || collision_ex.gameObject.tag == "SubPlayer" || collision_ex.gameObject.tag == "PlayerFireball")
        {
            ItemGet();
        }
    }

    /// <summary>
    /// Adds scoreValue times the multiplier to the score and the experience, then removes the root.
    /// </summary>
    void ItemGet()
    {
        // Example: an apple worth 500 gives 500 at the starting 1.0. After LevelCheck2(37) sets
        // 2.5, it gives 1250, added both as score and as experience.
        scoreFinal = scoreValue * scoreBonus;
        sm.AddScore(scoreFinal);
        lm.ExpScore(scoreFinal);
        Destroy(parent);
    }

    public void ScoreBonusReset()
    {
        // The field is static, so this resets every item at once. DropItemHealth keeps its own
        // multiplier and needs its own reset.
        scoreBonus = 1.0f;
    }
}
