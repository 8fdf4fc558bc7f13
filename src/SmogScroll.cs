/*
 * Drifts a smog sprite across the screen from x -541 to 629 at a random height, over and over.
 * Only the first pass waits a random 0 to 10 seconds, which staggers when each copy starts.
 */
using UnityEngine;
using System.Collections;

public class SmogScroll : MonoBehaviour {
	#region 変数宣言
	TweenPosition twpObj;
	float fPosY;
	float fFromPosX = -541;
	float fToPosX = 629;
	bool firstFlg = true;
	#endregion Variable definitions 
	#region Method group
	// Use this for initialization
	void Awake () {
		twpObj = gameObject.GetComponent<TweenPosition>();
	}
	
	// Use this for initialization
	void Start () {
		change();
	}
	
	void change () {
		StartCoroutine("waitForChange");
	}
	
	IEnumerator waitForChange () {
		if (firstFlg) {
			float fInterval = Random.Range(0f, 10f);
			yield return new WaitForSeconds(fInterval);
			firstFlg = false;
		}
		fPosY = Random.Range(-416f, 447f);
		twpObj.from = new Vector3(fFromPosX, fPosY, 0f);
		twpObj.to = new Vector3(fToPosX, fPosY, 0f);
		twpObj.ResetToBeginning();
		twpObj.PlayForward();
		// The duration is drawn from 8 to 13 seconds, and the coroutine waits that long so each
		// pass finishes before the next one begins.
		twpObj.duration = Random.Range(8f, 13f);
		yield return new WaitForSeconds(twpObj.duration);
		change();
	}
	#endregion Method group
}
