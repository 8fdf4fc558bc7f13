using UnityEngine;

/// <summary>
/// On the Manager: keeps the player's data in PlayerPrefs.
/// </summary>
public class PPMng : MonoBehaviour {
	#region Method group
	// コインを1枚追加
	public void setPPAddMoney () {
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1);
	}
	
	// エンディングのコンプリートを記録
	public void setCompEnd01 () {
		PlayerPrefs.SetInt("CompEnd01", 1);
	}
	
	public void setCompEnd02 () {
		PlayerPrefs.SetInt("CompEnd02", 1);
	}
	
	public void setCompEnd03 () {
		PlayerPrefs.SetInt("CompEnd03", 1);
	}
	
	// 進行中のエンディング ("StoryED1Now", ...)
	public void setPPEndingState (string state) {
		PlayerPrefs.SetString("EndingState", state);
	}
	
	// お金とエンディングの状態を消す (コンプリートは残す)
	public void deletePPGameData () {
		PlayerPrefs.DeleteKey("Money");
		PlayerPrefs.DeleteKey("EndingState");
	}
	#endregion Method group
}
