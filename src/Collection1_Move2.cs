/*
 * Returns from this scene to TitleScene2. The first OnAction or OnKB_Back input message runs
 * OnClick, which starts a half-second fade, plays the tap sound and fades the music found on the
 * Audio-tagged object. It then loads the title scene once the fade time has passed.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

//Collection1からタイトル画面へ戻るスクリプト
public class Collection1_Move2 : MonoBehaviour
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

    //XBoxコントローラー時
    public void OnAction()
    {
        // One, set true in Start, lets only the first press through. OnClick itself has no guard,
        // so a direct call runs every time.
        if(One == true)
        {
            OnClick();
            One = false;
        }        
    }

    //キーボード時
    public void OnKB_Back()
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
        af.AudioFadeOut();

        //タイトル画面へ
        Invoke("TitleChange", 0.5f);

    }
    //タイトルへ移動
    void TitleChange()
	{

        SceneManager.LoadScene("TitleScene2");

    }
}
