/*
 * Moves from this scene to Collection2_Scene when a player input message or a direct OnClick call
 * asks for it. Start caches the fade panel, the tap sound and the PlayerInput actions. The first
 * press runs OnClick, which starts a half-second fade, plays the tap sound, fades the music and
 * schedules the scene load.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// Collection1シーンから次シーンCollection2へ移動するクラス
/// </summary>
public class Collection1_Move1 : MonoBehaviour
{
    private FadeOutManager fade;             // フェード

    private AudioSource tapSE;               // タップ音再生
    private AudioFade af;                    // フェードアウト用

    private bool One;                        // 一度だけ実行する用のフラグ

    private InputAction gallery_bt;
    private InputAction gallery_kb;


    void Start()
    {
        //フェードアウトオブジェクトを取得
        this.fade = GameObject.Find("FadeOutPanel_Black").GetComponent<FadeOutManager>();

        //タップ音を取得
        this.tapSE = GetComponent<AudioSource>();

        //2重処理防止
        One = true;

        //Player_inputスクリプトを取得
        var input = gameObject.GetComponent<PlayerInput>();

        //フェードアウトのためのinputset
        gallery_bt = input.actions["Special2"];
        gallery_kb = input.actions["KB_Collection"];
    }

    void Update()
    {
        
    }

    //キーボード時
    public void OnSpecial2()
    {
        // One is set in Start and cleared after the first press, so further presses during the
        // fade start no second transition.
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    //キーボード時
    public void OnKB_Collection()
    {
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    /// <summary>
    /// The load is delayed by the same 0.5 seconds as the fade. Invoke looks GameTryChange up by
    /// its name string, so renaming that method breaks the load without a compile error.
    /// </summary>
    public void OnClick()
    {
        // シーン遷移開始
        this.fade.StartFadeOut(0.5f);

        // タップ音を再生する
        tapSE.PlayOneShot(tapSE.clip);

        //BGMフェードアウト開始
        af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
        af.AudioFadeOut();

        //次シーンへ
        Invoke("GameTryChange", 0.5f);

    }
    //次シーンへ移動
    void GameTryChange()
	{
        //次シーンへ移動
        SceneManager.LoadScene("Collection2_Scene");
    }
}
