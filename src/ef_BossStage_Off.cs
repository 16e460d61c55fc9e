using UnityEngine;

/// <summary>
/// Hides the boss stage visual when called; ef must be assigned in the inspector.
/// </summary>
public class ef_BossStage_Off : MonoBehaviour
{
    public GameObject ef; //ボス戦のステージ

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //見た目消すためのメソッド
    public void efBossStageOff()
    {
        ef.SetActive(false);
    }
}
