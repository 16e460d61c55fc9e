/*
 * Shows a place-name image when the scene starts, waits one second, fades its alpha out at four
 * units per second, then deactivates the root object of its hierarchy. Start launches the
 * coroutine before reading the color; this works because the coroutine's first step is a wait.
 * WaitForSeconds uses scaled time, so a zero time scale holds the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaceNameManager : MonoBehaviour {
    private Image nameGraf;
    private GameObject parent;
    private float red, green, blue, alfa;

    // フェード開始までにかかる時間（秒）
    private float waitTime = 1f;
    private float alphaControlTime = 4f;

    // Start is called before the first frame update
    void Start () {
        parent = this.transform.root.gameObject; //親スクリプト名参照
        StartCoroutine (fadeStart (0));

        //スプライトのカラーを取得するスクリプト
        nameGraf = GetComponent<Image> ();
        red = nameGraf.color.r;
        green = nameGraf.color.g;
        blue = nameGraf.color.b;
        alfa = nameGraf.color.a;
    }

    private IEnumerator fadeStart (float duration) { //指定した時間ごとに
        yield return new WaitForSeconds (waitTime);
        while (alfa > 0) {
            alfa -= Time.deltaTime * alphaControlTime; //フェード最小化
            nameGraf.GetComponent<Image> ().color = new Color (red, green, blue, alfa); //フェードの色指定
            yield return null;
        }
        parent.SetActive(false);
    }
}
