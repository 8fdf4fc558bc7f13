// Stand-in for NGUI: widgets, the tweens the scripts drive, and UICamera's delivery of taps.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1f, 1f, 1f, 1f);
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UILabel : UIWidget {
	public string text;
}

// While enabled it goes from `from` to `to` over `duration` seconds of game time, then disables itself.
public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	float factor;

	void Update () {
		factor += Time.deltaTime / duration;
		if (factor >= 1f) {
			factor = 1f;
			enabled = false;
		}
		Sample(factor);
	}

	protected abstract void Sample (float f);

	public void ResetToBeginning () {
		factor = 0f;
		Sample(0f);
	}

	public void PlayForward () { enabled = true; }
	public void Play () { enabled = true; }
}

public class TweenAlpha : UITweener {
	public float from, to = 1f;
	protected override void Sample (float f) { GetComponent<UIWidget>().alpha = from + (to - from) * f; }
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Sample (float f) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample (float f) { transform.localScale = from * (1f - f) + to * f; }
}

// Stand-in only: NGUI sends OnClick to a tapped object while it is active and its collider, where it has one, is enabled.
public static class UICamera {
	public static bool Tap (GameObject go) {
		Collider c = go == null ? null : go.GetComponent<Collider>();
		if (go == null || !go.activeInHierarchy || (c != null && !c.enabled)) return false;
		go.SendMessage("OnClick");
		return true;
	}
}
