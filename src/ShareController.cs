/*
 * Share plays a tap sound and starts a coroutine that saves a screenshot under a timestamped file
 * name, then opens the share sheet through SocialConnector with a hashtag chosen by system
 * language; any other language keeps the English one. CaptureScreenshot is given only the file
 * name, and imagePath places that name under persistentDataPath. The capture happens at the end of
 * the frame, so the share call waits for WaitForEndOfFrame and then one more second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SocialConnector; //SocialConnector名前空間に用意されたメソッドを呼び出せます。
using System;

public class ShareController : MonoBehaviour
{
	private AudioSource tapSE;

    // Start is called before the first frame update
    void Start()
    {
        tapSE = GetComponent <AudioSource>();
    }
	
	//シェアボタンを押した時
    public void Share()
	{ //共有ボタンを押した時に呼ぶメソッドです
		// AudioSourceを再生します
		tapSE.PlayOneShot(tapSE.clip);
		StartCoroutine(ShareScreenShot());
	}
 
 
	//スクリーンショットをしてシェアする
	IEnumerator ShareScreenShot()
	{
		//日付を取得して、スクリーンショットのファイル名を決めて保存する
		string date = DateTime.Now.ToString("ScreenShot yyyy-MM-dd HH.mm.ss")+".png";
		string imagePath = Application.persistentDataPath + "/" + date;
		ScreenCapture.CaptureScreenshot(date);
		yield return new WaitForEndOfFrame();

		//共有の時のテキスト
		string text = "\n#BravePinball ";
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			text = "\n#ピンボルアの勇者 ";
		}if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			text = "\n#弹球勇者 ";
		}if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			text = "\n#彈球勇者 ";
		}
		
		//共有の時のURL
		string URL = ""; //直接リンクを貼ると裏で使われてるTwitter若しくはFacebookに弾かれる
		
		yield return new WaitForSeconds(1f);

		//シェアの画面を開く
		SocialConnector.SocialConnector.Share(text, URL, imagePath);
	}
}
