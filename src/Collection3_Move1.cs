/*
 * Loads Collection3_Scene after a fade when the OnSpecial1 or OnKB_Credit input message first
 * arrives. OnClick does the transition work: a 0.5-second fade of screen and music, the tap sound,
 * then GameTryChange via Invoke once the same 0.5 seconds have passed.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

//Collection3シーンを読み込むクラス
public class Collection3_Move1 : MonoBehaviour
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

    }

    void Update()
    {

    }

    //キーボード時
    public void OnSpecial1()
    {
        // The first press both triggers the transition and clears One. Because the two handlers
        // share the flag, this blocks both of them from then on.
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    //キーボード時
    public void OnKB_Credit()
    {
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    public void OnClick()
    {
        // シーン遷移開始
        this.fade.StartFadeOut(0.5f);

        // タップ音を再生する
        tapSE.PlayOneShot(tapSE.clip);

        //BGMフェードアウト開始
        af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
        // The music fader is looked up at press time, so an object tagged Audio must exist when
        // the player presses, not just at Start.
        af.AudioFadeOut();

        //シーン読み込みへ
        Invoke("GameTryChange", 0.5f);

    }
    //シーンを読み込む
    void GameTryChange()
    {
        //Collection3シーンへ移動
        SceneManager.LoadScene("Collection3_Scene");
    }
}
