/*
 * Handles the restart choice on the game-over prompt. The first press of the action button or
 * Backspace runs OnClick and clears One. OnClick plays the restart sound, calls ReStart on the
 * StopButton object's StopButtonManager, and hides the game-over button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameReStartButton : MonoBehaviour
{
    private StopButtonManager reStart = null;
    private Image iconOff;
    private Button buttonOff;
    public GameObject gameOverButton;
    private AudioSource tapSE;
    /// <summary>
    /// The handlers fire only while this is true; it is set in Start and again by GRB_On.
    /// </summary>
    private bool One = false;
    private UnityEngine.InputSystem.InputAction restart_bt;
    private UnityEngine.InputSystem.InputAction restart_kb;

    void Start()
    {
        reStart = GameObject.Find("StopButton").GetComponent<StopButtonManager>();
        iconOff = this.gameObject.GetComponent<Image>();
        buttonOff = this.gameObject.GetComponent<Button>();
        tapSE = GameObject.Find("ReStartSE").GetComponent<AudioSource>();

        One = true;
        this.gameObject.GetComponent<UnityEngine.InputSystem.PlayerInput>();
    }

    void Update()
    {

    }

    //アクションボタンを入力
    public void OnAction()
    {
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    //BackSpaceを入力
    public void OnKB_Back()
    {
        if (One == true)
        {
            OnClick();
            One = false;
        }
    }

    //ボタンタップ(PC,STEAM)
    public void OnClick()
    {
        tapSE.PlayOneShot(tapSE.clip);
        reStart.ReStart();
        // Hides the other choice so both cannot run for the same prompt.
        gameOverButton.gameObject.SetActive(false);
    }

    //リスタートポップアップ、行動許可
    public void GRB_On()//オブジェクト呼び出しからの解放
    {
        // Re-arms both input handlers. Until this is called, any further press after the first one
        // does nothing.
        One = true;
    }
}
