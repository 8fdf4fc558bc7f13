/*
 * Base for story pop-ups. Awake caches the Next button, its sprite and BtnMng, the text label and
 * GameMng, and subclasses advance the text on each tap. changeCloseBtn or changeCloseEDBtn then
 * rewires Next so that its next press calls closeStoryItemPopUp on the manager.
 */
using UnityEngine;

public class Story : MonoBehaviour {
	#region 変数宣言
	protected GameObject goNext;		// Next(世界を変える)のGameObject
	protected UISprite uisNext;		// Next(世界を変える)のUISprite
	protected GameObject goText;		// "アバターは見た目しか自分に \n味方してはくれません。"のText
	protected UILabel uilText;		// Textの"TextLabel"
	protected BtnMng bm;				// BtnMng
	protected int iTapNo;				// 画面タップ(Next)回数
	protected GameObject goClose;		// ★Close
	protected GameMng gcGm;
	#endregion Variable definitions 
	#region Method group
	// Use this for initialization
	void Awake () {
		getObj();
	}
	
	// 各GameObject,Componentを取得
	protected void getObj () {
		// An instance named StoryEDStart(Clone) has no Close child, so goClose stays null there;
		// the two close-button methods read goClose and must not run on such an instance.
		if (gameObject.name != "StoryEDStart(Clone)") {
			goClose = gameObject.transform.FindChild("Close").gameObject;			// ★Close
		}
		
		goNext = gameObject.transform.FindChild("Next").gameObject;				// Next(世界を変える)
		uisNext = goNext.GetComponent<UISprite>();
		goText = gameObject.transform.FindChild("TextBox/Text").gameObject;		// "アバターは見た目しか自分に \n味方してはくれません。"
		uilText = goText.GetComponent<UILabel>();
		bm = goNext.GetComponent<BtnMng>();
		gcGm = GameObject.FindWithTag("Manager").GetComponent<GameMng>();
	}
	
	// ×ボタンに変更始め
	protected void changeCloseBtn () {
		uisNext.spriteName = "Button_No";
		bm.BtnTarget = MyLibrary.MyDataType.EnumBtnTarget.Manager;
		bm.strFuncName = "closeStoryItemPopUp";

		// Two arguments on the Close button mark a pop-up opened from the gallery, so the gallery
		// close argument is passed on; otherwise only the type name is passed.
		if (goClose.GetComponent<BtnMng>().strArrArg.Length == 2) {
			bm.strArrArg = new string[]{"Story", "GalleryStoryClose"};			// ギャラリーのストーリーを見る用
		} else {
			bm.strArrArg = new string[]{"Story"};
		}
	}
	
	protected void changeCloseEDBtn () {
		uisNext.spriteName = "Button_No";
		bm.BtnTarget = MyLibrary.MyDataType.EnumBtnTarget.Manager;
		bm.strFuncName = "closeStoryItemPopUp";

		if (goClose.GetComponent<BtnMng>().strArrArg.Length == 2) {
			bm.strArrArg = new string[]{"EDStory", "GalleryEDStoryClose"};			// ギャラリーのストーリーを見る用
		} else {
			bm.strArrArg = new string[]{"EDStory"};
		}
	}
	#endregion Method group
}
