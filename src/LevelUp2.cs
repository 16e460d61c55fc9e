using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Second level-up banner; the same as LevelUp1 but without sound.
/// </summary>
public class LevelUp2: MonoBehaviour {
	private Image lvPanel;
	private Color spriteColor;
	private float startAlpha;
	private float alphaControlTime = 2f;

	// Use this for initialization
	void Start () {
		lvPanel = GetComponent<Image> ();
		spriteColor = lvPanel.color;
		startAlpha = spriteColor.a;
	}

	public void LevelupEffect2() {    
		// A banner still holding or fading is cut short, and this one starts again at full alpha.
		StopAllCoroutines ();
		spriteColor.a = startAlpha;
		lvPanel.color = spriteColor;
		StartCoroutine (LevelupStart (0f));
	}

	/// <summary>
	/// The duration argument is not used; the hold and the fade speed are fixed.
	/// </summary>
	IEnumerator LevelupStart(float duration){
		lvPanel.enabled = true;

		yield return new WaitForSecondsRealtime (1.5f);

		while (spriteColor.a > 0) {
			spriteColor.a-= Time.deltaTime * alphaControlTime;
			lvPanel.color = new Color (spriteColor.r,spriteColor.g,spriteColor.b,spriteColor.a);
			yield return null;
		}

		lvPanel.enabled = false;

		// Alpha ends at or below zero after the fade; its value at Start is restored for the next showing.
		while (spriteColor.a < startAlpha){
			spriteColor.a = startAlpha;
			lvPanel.color = new Color (spriteColor.r,spriteColor.g,spriteColor.b,spriteColor.a);
			yield return null;
		}
	}
}
