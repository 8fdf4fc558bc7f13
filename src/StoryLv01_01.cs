/*
 * Each tap on Next shows the next placeholder text; the fourth tap also turns Next into a close
 * button, and later taps do nothing.
 */
using UnityEngine;

public class StoryLv01_01 : Story {
	// Use this for initialization
	void Start () {
	}
	
	// Called from BtnMng
	public void nextStory () {
		iTapNo++;
		switch (iTapNo) {
		case 1 :
			uilText.text = "text01";
			break;
		case 2 :
			uilText.text = "text02";
			break;
		case 3 :
			uilText.text = "text03";
			break;
		case 4 :
			uilText.text = "text04";
			changeCloseBtn();
			break;
		}
	}
}
