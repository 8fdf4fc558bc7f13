/*
 * Second ending, built like the first. Start caches the white flash tween, sets up the opening
 * scene, records the second ending as complete and plays BGM7. nextText walks iTapNo from 1 to 8,
 * showing texts[iTapNo] and changing the picture only on some steps.
 */
using UnityEngine;
using System.Collections;

public class StoryED2 : StoryED {
	#region 変数宣言
	public GameObject goWhite;
	public GameObject goED2Last;
	TweenAlpha twaWhite;
	public GameObject goCancelBtn;
	#endregion Variable definitions
	
	string[] texts = {
		"王子はキツネに相談しました\nキツネはため息をついて言いました\n「ごめんよ、地球を見せてしまって・・\nけれど、僕はもう見たくなかった！\nバラに利用される君が気の毒で、\n僕も辛くて・・」",
		"王子は深く傷つきましたが\nその陰でキツネが守って\nくれようとしていたのだと\n気が付きました",
		"僕のそばには、いつでも\nキツネがいた・・\n僕を本当に思ってくれていたのは\nキツネだったんだ・・・",
		"キツネ・・",
		"王子はキツネとともに\n地球へ行くことにしました",
		"・・・",
		"馬鹿な王子さま・・\n大切なことが、全然\n見えない・・",
		"でも教えてやらない・・\nこれは復讐だ！\n無神経で、お馬鹿な\nお前への復讐なんだ！・・",
	};
	
	#region Method group
	// Use this for initialization
	void Start () {
		twaWhite = goWhite.GetComponent<TweenAlpha>();
		firstScene();
		gcPP.setCompEnd02();																						// コンプリート２を達成
		gcPP.setPPEndingState("StoryED2Now");
		if (gcGm.bEDinGallery) {
			goCancelBtn.SetActive(true);
		} else {
			goCancelBtn.SetActive(false);
		}
		gcGm.setBgm("BGM7", true);
	}

	void firstScene () {
		goImg.SetActive(true);
		uisImg.spriteName = "11";
		goText.SetActive(true);
		uilText.text = texts[0];
		goED2Last.SetActive(false);
		// The rose particle object held by GameMng stays hidden for the whole ending.
		gcGm.goPsRose.SetActive(false);
	}
	
	// Called from BtnMng
	public void nextText () {
		BtnScaling(twsNext);																		// ボタンスケール変化
		iTapNo++;
		gcGm.setOneShot("button");
		switch (iTapNo) {
		case 1:
			fadeInImageChange("12");
			fadeInTextChange(texts[1]);
			break;
		case 2:
			// Steps 2, 6 and 7 change only the text and keep the current picture.
			fadeInTextChange(texts[2]);
			break;
		case 3:
			fadeInImageChange("13");
			fadeInTextChange(texts[3]);
			break;
		case 4:
			fadeInImageChange("14");
			fadeInTextChange(texts[4]);
			break;
		case 5:
			gcGm.setBgm(string.Empty, true);
			fadeInImageChange("15");
			fadeInTextChange(texts[5]);
			break;
		case 6:
			fadeInTextChange(texts[6]);
			break;
		case 7:
			fadeInTextChange(texts[7]);
			break;
		case 8:
			// As in the first ending, the last step shows the closing picture and points Next at
			// closeThisObj from the gallery or at gameReset otherwise.
			goED2Last.SetActive(true);
			goText.SetActive(false);
			if (gcGm.bEDinGallery) {
				uisNext.spriteName = "button_Close_Large";
				goNext.GetComponent<BtnMng>().strFuncName = "closeThisObj";
			} else {
				uisNext.spriteName = "button_reset";
				goNext.GetComponent<BtnMng>().strFuncName = "gameReset";
			}
			break;
		default :
			break;
		}
	}
	
	/// <summary>
	/// Plays two steps by itself: Next is hidden, nextText runs after 3 s and again after 6 s, and
	/// Next reappears at 9 s.
	/// </summary>
	IEnumerator scED2LastScene () {
		goNext.SetActive(false);
		yield return new WaitForSeconds(3f);
		nextText();
		yield return new WaitForSeconds(3f);
		nextText();
		yield return new WaitForSeconds(3f);
		goNext.SetActive(true);
	}
	
	void thunder () {
		// The button stays unusable for the whole flash sequence, about 3 s.
		bcNext.enabled = false;
		StartCoroutine("waitForThunder");
	}
	
	/// <summary>
	/// After 1 s the white overlay appears and its tween is replayed four times, with gaps of 1,
	/// 0.3 and 0.4 s between flashes. A final 0.3 s wait brings the total to 3 s before Next is
	/// enabled again.
	/// </summary>
	IEnumerator waitForThunder () {
		yield return new WaitForSeconds(1f);
		goWhite.SetActive(true);		// ピカッとさせる

		twaWhite.ResetToBeginning();		// ピカッとさせる
		twaWhite.Play();					// ピカッとさせる
		
		yield return new WaitForSeconds(1f);			// 仮置き
		twaWhite.ResetToBeginning();		// ピカッとさせる
		twaWhite.Play();					// ピカッとさせる
		
		yield return new WaitForSeconds(0.3f);			// 仮置き
		twaWhite.ResetToBeginning();		// ピカッとさせる
		twaWhite.Play();					// ピカッとさせる
		
		yield return new WaitForSeconds(0.4f);			// 仮置き
		twaWhite.ResetToBeginning();		// ピカッとさせる
		twaWhite.Play();					// ピカッとさせる
		
		yield return new WaitForSeconds(0.3f);			// 仮置き
		bcNext.enabled = true;	
	}
	#endregion Method group
}
