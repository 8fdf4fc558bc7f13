/*
 * Shared machinery for the ending pop-ups. getObj finds the Next button, the Text and Img children
 * and both manager components, and subclasses drive each scene by calling the protected helpers
 * from their own tap handler. Each helper runs as a coroutine, so a call returns at once and the
 * visible change finishes over roughly the next second.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Base for ending sequences. It hides the ads banner and icon on Awake, which the endings inherit, and supplies fades, the
/// button press effect, a shake and the close and reset actions that subclasses call by name.
/// </summary>
public class StoryED : MonoBehaviour {
	#region 変数宣言
	protected GameObject goNext;					// Next(世界を変える)のGameObject
	protected UISprite uisNext;					// Next(世界を変える)のUISprite
	protected TweenScale twsNext;					// Next(世界を変える)のTweenScale
	protected BoxCollider bcNext;					// NextのBox Collider
	protected GameObject goText;					// Zeroの"アバターは見た目しか自分に \n味方してはくれません。"のText
	protected TweenAlpha twaText;					// TextのTweenAlpha
	protected UILabel uilText;						// Zeroの"TextLabel"
	protected GameObject goImg;					// 画像のGameObject
	protected UISprite uisImg;					// 画像のUISprite
	protected TweenAlpha twaImg;					// 画像のTweenAlpha
	protected BtnMng bm;							// BtnMng
	protected int iTapNo;							// 画面タップ回数
	protected GameMng gcGm;
	protected PPMng gcPP;
	#endregion Variable definitions 
	#region Method group
	// Use this for initialization
	void Awake () {
		getObj();
		AdsManager.instance.ctrlShowBanner(1, false);							// ED終了系に遷移するとBannerいらんちん
		AdsManager.instance.ctrlShowIcon(1, false);
	}
	
	// 各GameObject,Componentを取得
	protected void getObj () {
		goNext = gameObject.transform.FindChild("Next").gameObject;					// Next(世界を変える)
		uisNext = goNext.GetComponent<UISprite>();
		twsNext = goNext.GetComponent<TweenScale>();
		bcNext = goNext.GetComponent<BoxCollider>();
		goText = gameObject.transform.FindChild("Text").gameObject;					// "アバターは見た目しか自分に \n味方してはくれません。"
		twaText = goText.GetComponent<TweenAlpha>();
		uilText = goText.GetComponent<UILabel>();
		goImg = gameObject.transform.FindChild("Img").gameObject;						// 画像
		uisImg = goImg.GetComponent<UISprite>();
		twaImg = goImg.GetComponent<TweenAlpha>();
		bm = goNext.GetComponent<BtnMng>();
		gcGm = GameObject.FindWithTag("Manager").GetComponent<GameMng>();
		gcPP = GameObject.FindWithTag("Manager").GetComponent<PPMng>();
	}
	
	// ボタンスケーリング
	protected void BtnScaling (TweenScale twsObj) {
		// Next is disabled and greyed for the 0.8 s of the scale tween so that a second tap cannot
		// start another step mid-animation; waitForBtnScaling restores both.
		bcNext.enabled = false;
		colorChange(uisNext, false);
		StartCoroutine(waitForBtnScaling(twsObj));	
	}
	
	/// <summary>
	/// Resets and enables the tween, waits 0.8 s, then disables and resets it again so the button
	/// is back at its starting scale before input returns.
	/// </summary>
	IEnumerator waitForBtnScaling (TweenScale twsObj) {
		twsObj.ResetToBeginning();
		twsObj.enabled = true;
		yield return new WaitForSeconds(0.8f);
		twsObj.enabled = false;
		twsObj.ResetToBeginning();
		colorChange(uisNext, true);
		bcNext.enabled = true;	
	}
	
	// フェードインしながら画像チェンジ
	protected void fadeInImageChange (string spriteName) {
		StartCoroutine(waitForfadeInImageChange(spriteName));
	}
	
	// フェードインしながら画像チェンジ
	IEnumerator waitForfadeInImageChange (string spriteName) {
		// Fades out over 1 s, swaps the sprite while it is invisible, then fades back in over 0.8
		// s, so the whole change takes about 1.8 s.
		twaImg.from = 1f;
		twaImg.to = 0f;
		twaImg.duration = 1f;
		twaImg.ResetToBeginning();
		twaImg.enabled = true;
		
		yield return new WaitForSeconds(1f);
		uisImg.spriteName = spriteName;			// 画像チェンジ
		
		twaImg.from = 0f;
		twaImg.to = 1f;
		twaImg.duration = 0.8f;
		twaImg.enabled = true;
		twaImg.ResetToBeginning();
	}
	
	// フェードインしながらテキストチェンジ
	protected void fadeInTextChange (string changeText) {
		StartCoroutine(waitForfadeInTextChange(changeText));
	}
	
	// フェードインしながらテキストチェンジ
	IEnumerator waitForfadeInTextChange (string changeText) {
		// The same sequence as the image fade, 1 s out, swap, 0.8 s in, applied to the text label.
		twaText.from = 1f;
		twaText.to = 0f;
		twaText.duration = 1f;
		twaText.ResetToBeginning();
		twaText.enabled = true;
		
		yield return new WaitForSeconds(1f);
		uilText.text = changeText;				// テキストチェンジ
		
		twaText.from = 0f;
		twaText.to = 1f;
		twaText.duration = 0.8f;
		twaText.ResetToBeginning();
		twaText.enabled = true;
	}
	
	// 画面シェイク
	protected void shakeImage () {
		// Next stays disabled through the 1 s delay before the shake and is enabled again as soon
		// as the shake has started.
		bcNext.enabled = false;
		StartCoroutine("waitForShakeImage");
	}
	
	// 画面シェイク
	IEnumerator waitForShakeImage () {
		yield return new WaitForSeconds(1f);
		iTween.ShakePosition(goImg, iTween.Hash("x", -0.02f));
		bcNext.enabled = true;
	}
	
	// 色変化
	protected void colorChange (UISprite uiSprite, bool type) {
		// true restores full white; false tints the sprite dark grey (70, 70, 70) at full opacity
		// to show the button as inactive.
		if (type) {
			uiSprite.color = new Color32(255, 255, 255, 255);
		} else {
			uiSprite.color = new Color32(70, 70, 70, 255);
		}
	}
	
	protected void closeThisObj () {
		// Restores BGM4 and then closes the pop-up with the EDStory argument.
		gcGm.setBgm("BGM4", true);
		gcGm.closeStoryItemPopUp( new string[] { "EDStory" } );
	}

	protected void gameReset () {
		// Plays the tap sound and the press effect, then asks GameMng to reset the game data.
		gcGm.setOneShot("button");
		BtnScaling(twsNext);
		gcGm.resetGameData();
	}
	#endregion Method group
}
