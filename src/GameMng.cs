using UnityEngine;

/// <summary>
/// On the Manager: music and sounds, the coin icon, closing popups and resetting the game.
/// </summary>
public class GameMng : MonoBehaviour {
	#region 変数宣言
	public GameObject goCoinParticle;		// コイン取得エフェクト (Moneyが複製)
	public GameObject goPanel2;			// エフェクトの親
	public GameObject goPsRose;			// バラのパーティクル
	public bool bEDinGallery;				// ギャラリーからEDを見ている
	public TweenScale twsCoinIcon;			// コインアイコンのTweenScale
	AudioSource asBgm;
	PPMng gcPP;
	#endregion Variable definitions 
	#region Method group
	// Use this for initialization
	void Awake () {
		asBgm = gameObject.GetComponent<AudioSource>();
		gcPP = gameObject.GetComponent<PPMng>();
	}
	
	// BGM再生 (空文字で停止)
	public void setBgm (string name, bool loop) {
		if (name == string.Empty) {
			asBgm.Stop();
		} else {
			asBgm.clip = Resources.Load("Sounds/" + name) as AudioClip;
			asBgm.loop = loop;
			asBgm.Play();
		}
	}
	
	// SE再生
	public void setOneShot (string name) {
		asBgm.PlayOneShot(Resources.Load("Sounds/" + name) as AudioClip);
	}
	
	public void getCoinSound () {
		setOneShot("coin");
	}
	
	// アイコンのスケール変化
	public void changeIconScale (string name) {
		if (name == "Coin") {
			twsCoinIcon.ResetToBeginning();
			twsCoinIcon.PlayForward();
		}
	}
	
	// Called from BtnMng: args[0]のタグのポップアップを閉じる
	public void closeStoryItemPopUp (string[] args) {
		Destroy(GameObject.FindWithTag(args[0]));
		Resources.UnloadUnusedAssets();
	}
	
	// ゲームデータをリセット (コンプリートは残す)
	public void resetGameData () {
		gcPP.deletePPGameData();
		closeStoryItemPopUp(new string[]{"EDStory"});
		goPsRose.SetActive(true);
	}
	#endregion Method group
}
