// Stand-in for iTween: Hash, ShakePosition and AudioTo, run as a coroutine on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Shakes the position by up to the amounts given for a second ("time" where given), then puts it back.
	public static void ShakePosition (GameObject target, Hashtable args) {
		Transform t = target.transform;
		Vector3 start = t.localPosition;
		Vector3 amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		Animate(target, args.ContainsKey("time") ? Get(args, "time") : 1f, f => t.localPosition = f < 1f ? start + amount * UnityEngine.Random.Range(-1f, 1f) : start);
	}

	public static void AudioTo (GameObject target, float volume, float pitch, float time) {
		AudioSource a = target.GetComponent<AudioSource>();
		float v = a.volume, p = a.pitch;
		Animate(target, time, f => { a.volume = v + (volume - v) * f; a.pitch = p + (pitch - p) * f; });
	}

	static float Get (Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	static void Animate (GameObject target, float time, Action<float> apply) {
		target.AddComponent<iTween>().StartCoroutine(Steps(time, apply));
	}

	static IEnumerator Steps (float time, Action<float> apply) {
		for (float t = 0f; t < time; t += Time.deltaTime) {
			apply(t / time);
			yield return null;
		}
		apply(1f);
	}
}
