// The start: does Unity's part for one piece of the game. It builds the objects that the piece's
// prefab would hold, runs frames, delivers taps and collisions as NGUI and the physics would, and
// prints what a player sees after each event.
//   dotnet run --project example -- PIECE [gallery] EVENT...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Target = MyLibrary.MyDataType.EnumBtnTarget;

public static class Pieces {
	public static readonly string[] Names = { "story", "ed1", "ed2", "ed3", "coin", "social", "light", "smog" };

	public static void Main (string[] args) {
		if (args.Length == 0 || !Names.Contains(args[0])) {
			Console.Error.WriteLine("usage: PIECE [gallery] EVENT...  (PIECE: " + string.Join(", ", Names) + "; EVENT: tap, close, hit:TAG, wait:SECONDS)");
			Environment.Exit(2);
		}
		bool gallery = args.Length > 1 && args[1] == "gallery";
		GameObject go = Build(args[0], gallery);
		Engine.Run(Engine.Step);
		Console.WriteLine("open: " + Describe(args[0], go));
		foreach (string ev in args.Skip(gallery ? 2 : 1)) {
			Console.WriteLine(ev + ": " + (Play(args[0], go, ev) ?? Describe(args[0], go)));
		}
	}

	// The piece as its prefab would hold it, under a Manager; a script is added after the children its Awake looks up.
	public static GameObject Build (string piece, bool gallery) {
		Manager(gallery);
		GameObject go = new GameObject(piece);
		switch (piece) {
		case "story":
			go.tag = "Story";
			Button(Sprite(go, "Next"), Target.Parent, "nextStory");
			Child(Child(go, "TextBox"), "Text").AddComponent<UILabel>().text = "";
			Button(Sprite(go, "Close"), Target.Manager, "closeStoryItemPopUp", gallery ? new[] { "Story", "GalleryStoryClose" } : new[] { "Story" });
			go.AddComponent<StoryLv01_01>();
			break;
		case "coin":
			go.transform.localPosition = new Vector3(120f, 300f, 0f);
			go.AddComponent<AudioSource>();
			go.AddComponent<Rigidbody>();
			go.AddComponent<UISprite>().spriteName = "coin";
			Button(go, Target.Myself, "getMoney");
			go.AddComponent<Money>();
			break;
		case "social":
			Button(Sprite(go, "Close"), Target.Parent, "closeThisObj");
			go.AddComponent<PopUpSocial>();
			break;
		case "light":
			go.AddComponent<UISprite>();
			Tween<TweenAlpha>(go).from = 0.3f;
			go.AddComponent<LightChange>();
			break;
		case "smog":
			go.AddComponent<UISprite>();
			Tween<TweenPosition>(go);
			go.AddComponent<SmogScroll>();
			break;
		default:
			go.tag = "EDStory";
			Tween<TweenScale>(Button(Sprite(go, "Next"), Target.Parent, "nextText"));
			GameObject text = Child(go, "Text");
			text.AddComponent<UILabel>();
			Tween<TweenAlpha>(text);
			Tween<TweenAlpha>(Sprite(go, "Img"));
			GameObject white = Sprite(go, "White");
			Tween<TweenAlpha>(white);
			white.SetActive(false);
			Dictionary<string, GameObject> fields = new Dictionary<string, GameObject> {
				{ "goWhite", white },
				{ "goED" + piece.Substring(2) + "Last", Sprite(go, "Last") },
				{ "goCancelBtn", Button(Sprite(go, "Cancel"), Target.Parent, "closeThisObj") },
			};
			if (piece == "ed3") {
				GameObject bgm = Child(go, "StoryED3BGM");
				bgm.AddComponent<AudioSource>().clip = Resources.Load("Sounds/StoryED3") as AudioClip;
				bgm.SetActive(false);
				fields["goStoryED3BGM"] = bgm;
				fields["goFadeObj"] = Sprite(go, "Fade");
				Tween<TweenAlpha>(fields["goFadeObj"]).duration = 2f;
			}
			MonoBehaviour ed = piece == "ed1" ? go.AddComponent<StoryED1>() : piece == "ed2" ? go.AddComponent<StoryED2>() : (MonoBehaviour)go.AddComponent<StoryED3>();
			foreach (KeyValuePair<string, GameObject> f in fields) ed.GetType().GetField(f.Key).SetValue(ed, f.Value);
			break;
		}
		return go;
	}

	// The Manager: tagged "Manager", with its AudioSource, PPMng, GameMng, the coin icon, the panel, the rose and the looping coin effect.
	static void Manager (bool gallery) {
		GameObject go = new GameObject("Manager") { tag = "Manager" };
		go.AddComponent<AudioSource>();
		go.AddComponent<PPMng>();
		GameMng gm = go.AddComponent<GameMng>();
		gm.bEDinGallery = gallery;
		gm.twsCoinIcon = Tween<TweenScale>(Sprite(go, "CoinIcon"));
		gm.goPanel2 = Child(go, "Panel2");
		gm.goPsRose = Child(go, "PsRose");
		gm.goCoinParticle = Child(go, "CoinParticle");
		gm.goCoinParticle.AddComponent<ParticleSystem>();
		gm.goCoinParticle.SetActive(false);
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Sprite (GameObject parent, string name) {
		GameObject go = Child(parent, name);
		go.AddComponent<UISprite>().spriteName = name;
		return go;
	}

	static GameObject Button (GameObject go, Target target, string func, params string[] args) {
		go.AddComponent<BoxCollider>();
		BtnMng bm = go.AddComponent<BtnMng>();
		bm.BtnTarget = target;
		bm.strFuncName = func;
		bm.strArrArg = args;
		return go;
	}

	// Tweens wait, disabled, until a script plays them.
	static T Tween<T> (GameObject go) where T : UITweener, new() {
		T t = go.AddComponent<T>();
		t.enabled = false;
		return t;
	}

	// Delivers one event; says so and returns a line when the piece has no use for it.
	public static string Play (string piece, GameObject go, string ev) {
		bool story = piece == "story" || piece.StartsWith("ed");
		if (ev == "tap" && (story || piece == "coin" || piece == "social") || ev == "close" && story) {
			GameObject button = piece == "coin" ? go : go.transform.FindChild(ev == "close" ? (piece == "story" ? "Close" : "Cancel") : (piece == "social" ? "Close" : "Next"))?.gameObject;
			if (!UICamera.Tap(button)) return "dropped: the button takes no taps now";
			// The game runs until the button takes taps again and what the tap started is over.
			for (float t = 0f; button != null && (!button.activeInHierarchy || !button.GetComponent<Collider>().enabled || Engine.Busy) && t < 30f; t += Engine.Step) Engine.Run(Engine.Step);
		} else if (ev.StartsWith("hit:") && piece == "coin") {
			go.SendMessage("OnCollisionEnter", new Collision(new GameObject(ev.Substring(4)) { tag = ev.Substring(4) }));
		} else if (ev.StartsWith("wait:")) {
			Engine.Run(float.Parse(ev.Substring(5), CultureInfo.InvariantCulture));
		} else {
			return "skipped: " + piece + " has no use for " + ev;
		}
		return null;
	}

	// One line of what a player sees and what is saved.
	public static string Describe (string piece, GameObject go) {
		List<string> seen = new List<string>();
		if (go != null) {
			Transform text = go.transform.FindChild("TextBox/Text") ?? go.transform.FindChild("Text");
			if (text != null && text.gameObject.activeInHierarchy) seen.Add("text \"" + text.GetComponent<UILabel>().text.Replace("\n", "\\n") + "\"");
			Transform img = go.transform.FindChild("Img");
			if (img != null) seen.Add("picture " + img.GetComponent<UISprite>().spriteName);
			Transform last = go.transform.FindChild("Last");
			if (last != null && last.gameObject.activeSelf) seen.Add("last scene");
			Transform next = go.transform.FindChild("Next");
			if (next != null) seen.Add("next " + (next.gameObject.activeSelf ? next.GetComponent<UISprite>().spriteName : "hidden"));
			Transform ownBgm = go.transform.FindChild("StoryED3BGM");
			if (ownBgm != null) seen.Add("own music " + (ownBgm.gameObject.activeSelf ? "on, volume " + F(ownBgm.GetComponent<AudioSource>().volume) : "off"));
			if (piece == "coin") seen.Add("sideways speed " + F(go.GetComponent<Rigidbody>().velocity.x));
			if (piece == "light") seen.Add("alpha " + F(go.GetComponent<UISprite>().alpha) + ", duration " + F(go.GetComponent<TweenAlpha>().duration));
			if (piece == "smog") seen.Add("position (" + F(go.transform.localPosition.x) + ", " + F(go.transform.localPosition.y) + "), duration " + F(go.GetComponent<TweenPosition>().duration));
		}
		GameObject manager = GameObject.FindWithTag("Manager");
		AudioSource music = manager.GetComponent<AudioSource>();
		AudioSource sounds = go != null && go.GetComponent<AudioSource>() != null ? go.GetComponent<AudioSource>() : music;
		seen.Add("music " + (music.isPlaying ? music.clip.name : "-"));
		seen.Add("last sound " + (sounds.lastOneShot != null ? sounds.lastOneShot.name : "-"));
		seen.Add("banner " + (AdsManager.instance.hiddenBanners.Contains(1) ? "hidden" : "shown"));
		seen.Add("rose " + (manager.GetComponent<GameMng>().goPsRose.activeSelf ? "shown" : "hidden"));
		seen.Add("money " + PlayerPrefs.GetInt("Money"));
		seen.Add("ending state " + (PlayerPrefs.GetString("EndingState") == "" ? "-" : PlayerPrefs.GetString("EndingState")));
		seen.Add("completed [" + string.Join(",", new[] { 1, 2, 3 }.Where(n => PlayerPrefs.GetInt("CompEnd0" + n) == 1)) + "]");
		seen.Add(go != null ? "open" : "closed");
		return string.Join(" | ", seen);
	}

	static string F (float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
