// Stand-in for the two Cartoon FX particle scripts that Money adds to the coin effect.
using System.Collections;
using UnityEngine;

// Stops the looping ParticleSystem on its object after a while.
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;

	void Start () {
		StartCoroutine(stopLater());
	}

	IEnumerator stopLater () {
		yield return new WaitForSeconds(effectDuration);
		GetComponent<ParticleSystem>().Stop();
	}
}

// Destroys its object once its ParticleSystem is no longer alive.
public class CFX_AutoDestructShuriken : MonoBehaviour {
	void Update () {
		if (!GetComponent<ParticleSystem>().IsAlive()) Destroy(gameObject);
	}
}
