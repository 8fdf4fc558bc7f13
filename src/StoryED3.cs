/*
 * Third ending. Start sets up the opening scene, records the third ending as complete, stops the
 * shared BGM and turns on a dedicated BGM object instead. nextText steps through texts[1] to
 * texts[8]. The ninth tap runs scFade and a volume fade-out side by side, which end the scene and
 * hand the music back to GameMng as BGM9.
 */
using UnityEngine;
using System.Collections;

public class StoryED3 : StoryED {
	#region 変数宣言
	public GameObject goWhite;
	public GameObject goED3Last;
	public GameObject goCancelBtn;
	IEnumerator m_Coroutine;
	IEnumerator n_Coroutine;
	public GameObject goStoryED3BGM;
	public GameObject goFadeObj;
	#endregion Variable definitions
	/// <summary>
	/// Read from the fade object's TweenAlpha in Start and used as the length of each half of the
	/// closing fade.
	/// </summary>
	float fFadeDuration;
	
	string[] texts = {
		"「馬鹿か、君は！」\n\nいつも冷静なキツネが\n叫んだので王子は\n驚きました",
		"「なぜ、バラの気持ちに\n気づいてやれない？」",
		"「バラは君のことをだまして\nいたかもしれないけど、\n君だって、バラを、一輪だけの\n花だといって、愛していただろう！」\n「そ、それは・・・\nバラがそう言うから・・」",
		"「君がそうやって、\nバラをその価値だけで\n見つめているから、\nバラは、君に嫌われたくなくて、\nそう振る舞っていたんだ・・」",
		"「君を苦しめた\nバラのわがままや見栄っ張りには、\n愛情があったんだよ・・」",
		"王子は、はっと気が付きました\nバラがいつまでも\n心を開けない理由が\nやっとわかったのです",
		"「そうだったんだ、\n僕・・あやまらなきゃ・・」\n「はあ、馬鹿みたいだ\nなんで君らのためなんかに僕が・・」",
		"「えっ？」\n「言葉は誤解のもとだって\n言ったのに、人間は\nすぐに忘れちゃうんだ！」",
		"「えっ、えっ、なんの話？」\n「やかましい！\nみんな、お前のせいだ！\nさっさとバラのところへ\n行っちまえ！」\n・・・",
		"おしまい",
	};
	#region Method group
	// Use this for initialization
	void Start () {
		firstScene();
		gcPP.setCompEnd03();																						// コンプリート３を達成
		gcPP.setPPEndingState("StoryED3Now");
		if (gcGm.bEDinGallery) {
			goCancelBtn.SetActive(true);
		} else {
			goCancelBtn.SetActive(false);
		}
		gcGm.setBgm(string.Empty, true);
		goStoryED3BGM.SetActive(true);
		fFadeDuration = goFadeObj.GetComponent<TweenAlpha>().duration;
	}
	
	void firstScene () {
		// The fade overlay starts inactive and is shown only by scFade.
		goFadeObj.SetActive(false);
		goImg.SetActive(true);
		uisImg.spriteName = "16";
		goText.SetActive(true);
		uilText.text = texts[0];
		goED3Last.SetActive(false);
		gcGm.goPsRose.SetActive(false);
	}
	
	// Called from BtnMng
	public void nextText () {
		iTapNo++;
		BtnScaling(twsNext);
		gcGm.setOneShot("button");
		switch (iTapNo) {
		case 1:
			fadeInTextChange(texts[1]);
			break;
		case 2:
			fadeInTextChange(texts[2]);
			break;
		case 3:
			fadeInImageChange("17");
			fadeInTextChange(texts[3]);
			break;
		case 4:
			fadeInTextChange(texts[4]);
			break;
		case 5:
			fadeInImageChange("12");
			fadeInTextChange(texts[5]);
			break;
		case 6:
			fadeInTextChange(texts[6]);
			break;
		case 7:
			fadeInTextChange(texts[7]);
			break;
		case 8:
			fadeInImageChange("18");
			fadeInTextChange(texts[8]);
			break;
		// Both coroutines start in the same frame, so the scene swap and the music fade run at the
		// same time.
		case 9:
			StartCoroutine("scFade");
			StartCoroutine(waitForUpDownSE("DOWN", goStoryED3BGM));
			break;
		default :
			break;
		}
	}
	
	/// <summary>
	/// With a fade duration of 1 s: at 0 s Next hides and the overlay appears; at 1 s picture 19
	/// and the final controls replace the text behind the overlay; at 2 s the overlay leaves and
	/// Next returns.
	/// </summary>
	IEnumerator scFade () {
		goNext.SetActive(false);
		goFadeObj.SetActive(true);
		
		yield return new WaitForSeconds(fFadeDuration);
		uisImg.spriteName = "19";
		uilText.text = string.Empty;
		goED3Last.SetActive(true);
		uisNext.spriteName = "button_reset";
		if (gcGm.bEDinGallery) {
			uisNext.spriteName = "button_Close_Large";
			goNext.GetComponent<BtnMng>().strFuncName = "closeThisObj";
		} else {
			uisNext.spriteName = "button_reset";
			goNext.GetComponent<BtnMng>().strFuncName = "gameReset";
		}
		
		yield return new WaitForSeconds(fFadeDuration);
		goFadeObj.SetActive(false);
		goNext.SetActive(true);
	}

	void thunder () {
		goWhite.GetComponent<AudioSource>().Play();
		bcNext.enabled = false;
		colorChange(uisNext, false);
		StartCoroutine("waitForThunder");
	}
	
	/// <summary>
	/// "UP" fades the object's volume from 0 to 1 over 3 s. "DOWN" starts a 5 s fade from 1 to 0,
	/// but deactivates the object after fFadeDuration and starts BGM9. Any other string does
	/// nothing.
	/// </summary>
	IEnumerator waitForUpDownSE (string vol, GameObject seObj) {
		AudioSource asObj = seObj.GetComponent<AudioSource>();
		if (vol == "UP") {
			asObj.volume = 0f;
			seObj.SetActive(true);							// サウンドオン
			iTween.AudioTo(seObj, 1f, 1f, 3f);				// 3秒かけて1まで上昇
			yield return new WaitForSeconds(3f);
		} else if (vol == "DOWN") {
			asObj.volume = 1f;
			iTween.AudioTo(seObj, 0f, 1f, 5f);				// 5秒かけて0まで下降
			yield return new WaitForSeconds(fFadeDuration);
			seObj.SetActive(false);							// サウンドオフ
			gcGm.setBgm("BGM9", true);
		}
	}
	#endregion Method group
}
