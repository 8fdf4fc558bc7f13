/*
 * First ending. Start shows image 7 with texts[0], records the first ending as complete, sets the
 * ending state and switches to BGM5. Each nextText call, made by BtnMng, advances one step through
 * images 8 to 10 and the matching texts.
 */
using UnityEngine;
using System.Collections;

public class StoryED1 : StoryED {
	#region 変数宣言
	public GameObject goWhite;
	public GameObject goED1Last;
	TweenAlpha twaWhite;
	public GameObject goCancelBtn;
	#endregion Variable definitions 
	
	string[] texts = {
		"王子は、自分のほしに\n帰ることにしました",
		"たくさんのバラを\n持って・・",
		"王子は・・自分の気持ちを\n利用した、あのバラが\n許せませんでした・・・\n\nだから・・",
		"だから・・王子は植ました\nあのバラが、見えなくなるほどに\n色とりどりの美しいバラを・・\n\nもう、王子は彼女と口をきくことも\nありません・・。",
	};
	#region Method group
	// Use this for initialization
	void Start () {
		goImg.SetActive(true);
		goED1Last.SetActive(false);
		uilText.text = texts[0];
		uisImg.spriteName = "7";
		gcPP.setCompEnd01();																						// コンプリート１を達成
		gcPP.setPPEndingState("StoryED1Now");
		// The cancel button appears only when the ending is replayed from the gallery.
		if (gcGm.bEDinGallery) {
			goCancelBtn.SetActive(true);
		} else {
			goCancelBtn.SetActive(false);
		}
		gcGm.goPsRose.SetActive(false);
		gcGm.setBgm("BGM5", true);
	}
	
	// Called from BtnMng
	public void nextText () {
		gcGm.setOneShot("button");
		BtnScaling(twsNext);																		// ボタンスケール変化
		// iTapNo counts up from 0, so tap n shows texts[n]; texts has four entries, and tap 4 ends
		// the story.
		iTapNo++;
		switch (iTapNo) {
		case 1:
			fadeInImageChange("8");
			fadeInTextChange(texts[1]);
			break;
		case 2:
			fadeInImageChange("9");
			fadeInTextChange(texts[2]);
			break;
		case 3:
			fadeInImageChange("10");
			fadeInTextChange(texts[3]);
			break;
		case 4:
			// The final tap shows the closing picture, hides the text and rewires Next: BtnMng now
			// calls closeThisObj in the gallery and gameReset otherwise.
			goED1Last.SetActive(true);
			goText.SetActive(false);
			if (gcGm.bEDinGallery) {
				uisNext.spriteName = "button_Close_Large";
				goNext.GetComponent<BtnMng>().strFuncName = "closeThisObj";
			} else {
				uisNext.spriteName = "button_reset";
				goNext.GetComponent<BtnMng>().strFuncName = "gameReset";
			}
			break;
		// Taps past 4 still play the sound and the press effect but change nothing else.
		default :
			break;
		}
	}

	void thunder () {
		bcNext.enabled = false;
		StartCoroutine("waitForThunder");
	}
	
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
