/*
 * Makes the attached TweenAlpha flicker forever: each cycle restarts the alpha tween, draws a
 * random duration from 0.1 to 2 seconds, waits twice that and then starts the next cycle.
 */
using UnityEngine;
using System.Collections;

public class LightChange : MonoBehaviour {
	#region 変数宣言
	TweenAlpha twaObj;
	#endregion Variable definitions 
	#region Method group
	// Use this for initialization
	void Awake () {
		twaObj = gameObject.GetComponent<TweenAlpha>();
	}
	
	// Use this for initialization
	void Start () {
		change();
	}
	
	void change () {
		StartCoroutine("waitFotChange");
	}
	
	IEnumerator waitFotChange () {
		twaObj.ResetToBeginning();
		twaObj.PlayForward();
		twaObj.duration = Random.Range(0.1f, 2f);
		float fInterval = twaObj.duration * 2f;
		yield return new WaitForSeconds(fInterval);
		change();
	}
	#endregion Method group
}
