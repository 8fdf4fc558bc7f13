using UnityEngine;

/// <summary>
/// On each button: a tap sends strFuncName to BtnTarget, with strArrArg as its argument when it
/// holds any. Every method marked "Called from BtnMng" is reached this way.
/// </summary>
public class BtnMng : MonoBehaviour {
	#region 変数宣言
	public MyLibrary.MyDataType.EnumBtnTarget BtnTarget;
	public string strFuncName;
	public string[] strArrArg = new string[0];
	#endregion Variable definitions 
	#region Method group
	// NGUIからタップ時に呼ばれる
	void OnClick () {
		GameObject goTarget;
		switch (BtnTarget) {
		case MyLibrary.MyDataType.EnumBtnTarget.Manager :
			goTarget = GameObject.FindWithTag("Manager");
			break;
		case MyLibrary.MyDataType.EnumBtnTarget.Parent :
			goTarget = gameObject.transform.parent.gameObject;
			break;
		default :
			goTarget = gameObject;
			break;
		}
		if (strArrArg.Length > 0) {
			goTarget.SendMessage(strFuncName, strArrArg);
		} else {
			goTarget.SendMessage(strFuncName);
		}
	}
	#endregion Method group
}
