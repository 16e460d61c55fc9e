/*
 * Pauses the game from its button or from the OnStop and OnKB_Stop input callbacks. A pause zeroes
 * the time scale, shows a black panel, disables the pause Button, shows the game-over and restart
 * buttons, calls GRB_On on the GameReStartButton script found by name, and deactivates every
 * object tagged Flipper_L or Flipper_R. ReStart undoes this. One guards only the input callbacks,
 * so a repeated stop input while paused does nothing, though OnClick itself does not check it.
 */
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.InputSystem;

public class StopButtonManager : MonoBehaviour
{
	private bool is_Stop = false; 
	private Image bp;
	private Button buttonOff;
	public GameObject gameOverButton;
	public GameObject gameReStartButton;
	GameReStartButton GRB;
	private AudioSource tapSE;
	private GameObject[] FLC;
	private GameObject[] FRC;

	private bool One;

	private InputAction stop_bt;
	private InputAction stop_kb;


    // Start is called before the first frame update
    void Start()
    {
		bp = GameObject.Find("StopBlackPanel").GetComponent<Image>(); //キャンバスの真っ黒画像
		buttonOff = this.gameObject.GetComponent<Button>();	//ボタンゲームオブジェクト
		tapSE = GetComponent <AudioSource>();
		One = true;

		var playerInput = this.gameObject.GetComponent<PlayerInput>();
    }


    // Update is called once per frame
    void Update()
    {
    }


    // 1P操作
    public void OnStop()
    {
        if(One == true)
		{
			OnClick();
        }
    }

    // 他コントロール操作
    public void OnKB_Stop()
    {
        if(One == true)
		{
			OnClick();
        }
    }


    public void OnClick()
    {
		// AudioSourceを再生します
		tapSE.PlayOneShot(tapSE.clip);

        Time.timeScale = 0f;
        bp.enabled = true; //スプライトを表示する

        buttonOff.enabled = false; //押しボタンを無効にする

		//ゲームオーバーと復活ボタンを出す
		gameOverButton.SetActive(true);
		gameReStartButton.SetActive(true);

        //復活ボタンの中身を実行する
        GRB = GameObject.Find("GameReStartButton_Script").GetComponent<GameReStartButton>();
		GRB.GRB_On();

		//FLCのタグゲームオブジェクトを全部消す
		FLC=GameObject.FindGameObjectsWithTag ("Flipper_L");
		FRC=GameObject.FindGameObjectsWithTag ("Flipper_R");

		foreach (GameObject obj in FLC) {
			obj.SetActive(false);
		}
		foreach (GameObject obj in FRC) {
			obj.SetActive(false);
		}
        		
		One = false;
		Debug.Log("一時停止");
		Debug.Log(One);
    }
	
    public void Stop()
    {
    }

    public void ReStart()
    {
        Time.timeScale = 1f;
        bp.enabled = false; //スプライトを非表示にする


        buttonOff.enabled = true; //押しボタンを有効にする
		gameReStartButton.SetActive(false);
		gameOverButton.SetActive(false);

		One = true;
		Debug.Log(One);

        //フリッパーを復活させる
		foreach (GameObject obj in FLC) {
			obj.SetActive(true);
		}
		foreach (GameObject obj in FRC) {
			obj.SetActive(true);
		}
    }
}
