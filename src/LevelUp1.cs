using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-up banner with sound: shows the image, holds it, fades it out, then restores its alpha for
/// the next use.
/// </summary>
public class LevelUp1: MonoBehaviour {
	private Image lvPanel;
	private Color spriteColor;
	private float startAlpha;
	/// <summary>
	/// Fade speed in alpha per second; from full alpha 1 the fade takes about 0.5 s.
	/// </summary>
	private float alphaControlTime = 2f;

	private AudioSource lvUpSE;

	// Use this for initialization
	void Start () {
		lvPanel = GetComponent<Image> ();
		lvUpSE = GetComponent <AudioSource>();
		spriteColor = lvPanel.color;
		startAlpha = spriteColor.a;

	}

	public void LevelupEffect1() {    
		// A banner still holding or fading is cut short, and this one starts again at full alpha.
		StopAllCoroutines ();
		spriteColor.a = startAlpha;
		lvPanel.color = spriteColor;
		StartCoroutine (LevelupStart (0f));
	}

	IEnumerator LevelupStart(float duration){
		lvPanel.enabled = true;
		// AudioSourceを再生します
		lvUpSE.PlayOneShot(lvUpSE.clip);

		// Realtime wait, so the banner holds for 1.5 s even while Time.timeScale is 0.
		yield return new WaitForSecondsRealtime (1.5f);

		while (spriteColor.a > 0) {
			// Uses scaled deltaTime, so while the game is paused the fade stops.
			spriteColor.a-= Time.deltaTime * alphaControlTime;
			lvPanel.color = new Color (spriteColor.r,spriteColor.g,spriteColor.b,spriteColor.a);
			yield return null;
		}

		lvPanel.enabled = false;

		while (spriteColor.a < startAlpha){
			// Alpha ends at or below zero; it goes back to its value at Start for the next level-up.
			spriteColor.a = startAlpha;
			lvPanel.color = new Color (spriteColor.r,spriteColor.g,spriteColor.b,spriteColor.a);
			yield return null;
		}
	}
}
