using UnityEngine;

public class PopUpSocial : MonoBehaviour {
	#region 変数宣言
	GameMng gcGm;
	#endregion Variable definitions 
	#region Method group
	// Use this for initialization
	void Start () {
	
	}
	
	// Called from BtnMng
	void closeThisObj () {
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
	#endregion Method group
}
