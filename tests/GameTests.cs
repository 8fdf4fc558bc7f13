using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each from an empty scene and empty PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	public GameTests () {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		AdsManager.instance = new AdsManager();
	}

	// Builds the piece as the example does and runs the first frame, where Start runs.
	static GameObject Open (string piece, bool gallery = false) {
		GameObject go = Pieces.Build(piece, gallery);
		Engine.Run(Engine.Step);
		return go;
	}

	static void Play (string piece, GameObject go, string ev) { Assert.Null(Pieces.Play(piece, go, ev)); }

	static T Child<T> (GameObject go, string path) { return go.transform.FindChild(path).GetComponent<T>(); }

	static GameMng Manager { get { return GameObject.FindWithTag("Manager").GetComponent<GameMng>(); } }

	static string Music () {
		AudioSource music = Manager.GetComponent<AudioSource>();
		return music.isPlaying ? music.clip.name : "";
	}

	[Fact]
	public void LightRestartsItsFadeAtRandomSpeedsTwiceTheDurationApart () {
		GameObject light = Open("light");
		TweenAlpha tween = light.GetComponent<TweenAlpha>();
		float duration = tween.duration, restart = Time.time;
		for (int restarts = 0; restarts < 3; Engine.Run(Engine.Step)) {
			if (tween.duration == duration) continue;
			Assert.InRange(Time.time - restart, duration * 2f - 0.001f, duration * 2f + Engine.Step + 0.001f);
			Assert.InRange(tween.duration, 0.1f, 2f);
			Assert.True(tween.enabled);
			Assert.Equal(tween.from, light.GetComponent<UISprite>().alpha);
			duration = tween.duration;
			restart = Time.time;
			restarts++;
		}
	}

	[Fact]
	public void SmogCrossesAtOneHeightAndStartsTheNextPassWhenOneEnds () {
		GameObject smog = Open("smog");
		TweenPosition tween = smog.GetComponent<TweenPosition>();
		float y = float.NaN, duration = 0f, start = 0f;
		for (int passes = 0; passes < 3; Engine.Run(Engine.Step)) {
			Assert.True(Time.time < (passes == 0 ? 10.05f : start + 13.05f));
			if (!tween.enabled || tween.from.y == y) continue;
			if (passes > 0) Assert.InRange(Time.time - start, duration - 0.001f, duration + Engine.Step + 0.001f);
			y = tween.from.y;
			Assert.InRange(y, -416f, 447f);
			Assert.Equal(new Vector3(-541f, y, 0f), smog.transform.localPosition);
			Assert.Equal(new Vector3(629f, y, 0f), tween.to);
			duration = tween.duration;
			start = Time.time;
			passes++;
		}
	}

	[Fact]
	public void CoinBouncesOffWallsAndRemovesItselfAfterTwelvePointFourSeconds () {
		GameObject coin = Open("coin");
		Play("coin", coin, "hit:Wall");
		Assert.Equal("Sounds/coin_fall", coin.GetComponent<AudioSource>().lastOneShot.name);
		Assert.InRange(System.Math.Abs(coin.GetComponent<Rigidbody>().velocity.x), 0.3f, 0.5f);
		Engine.Run(12.3f);
		Assert.True(coin != null);
		Engine.Run(0.2f);
		Assert.True(coin == null);
	}

	[Fact]
	public void TappedCoinIsSavedAndLeavesAnEffectThatStopsItself () {
		GameObject coin = Open("coin");
		Play("coin", coin, "tap");
		Assert.Equal(1, PlayerPrefs.GetInt("Money"));
		Assert.True(coin == null);
		Assert.True(Manager.twsCoinIcon.enabled);
		Assert.Equal("Sounds/coin", Manager.GetComponent<AudioSource>().lastOneShot.name);
		GameObject effect = Manager.goPanel2.transform.FindChild("Under").gameObject;
		Assert.True(effect.activeSelf);
		Assert.NotNull(effect.GetComponent<CFX_AutoStopLoopedEffect>());
		Assert.NotNull(effect.GetComponent<CFX_AutoDestructShuriken>());
	}

	[Fact]
	public void SocialPopupClosesFromItsCloseButton () {
		GameObject social = Open("social");
		Play("social", social, "tap");
		Assert.True(social == null);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void StoryShowsFourTextsThenItsNextButtonCloses (bool gallery) {
		GameObject story = Open("story", gallery);
		for (int i = 1; i <= 4; i++) {
			Play("story", story, "tap");
			Assert.Equal("text0" + i, Child<UILabel>(story, "TextBox/Text").text);
		}
		BtnMng next = Child<BtnMng>(story, "Next");
		Assert.Equal("Button_No", Child<UISprite>(story, "Next").spriteName);
		Assert.Equal(gallery ? new[] { "Story", "GalleryStoryClose" } : new[] { "Story" }, next.strArrArg);
		Play("story", story, "tap");
		Assert.True(story == null);
	}

	[Theory]
	[InlineData("ed1", false, "Sounds/BGM5", "8 9 10 10")]
	[InlineData("ed1", true, "Sounds/BGM5", "8 9 10 10")]
	[InlineData("ed2", false, "Sounds/BGM7", "12 12 13 14 15 15 15 15")]
	[InlineData("ed2", true, "Sounds/BGM7", "12 12 13 14 15 15 15 15")]
	[InlineData("ed3", false, "", "16 16 17 17 12 12 12 18 19")]
	[InlineData("ed3", true, "", "16 16 17 17 12 12 12 18 19")]
	public void EndingPlaysToItsLastSceneThenResetsOrClosesFromTheGallery (string piece, bool gallery, string music, string pictures) {
		PlayerPrefs.SetInt("Money", 5);
		GameObject ed = Open(piece, gallery);
		string n = piece.Substring(2);
		Assert.Equal(1, PlayerPrefs.GetInt("CompEnd0" + n));
		Assert.Equal("StoryED" + n + "Now", PlayerPrefs.GetString("EndingState"));
		Assert.False(Manager.goPsRose.activeSelf);
		Assert.Contains(1, AdsManager.instance.hiddenBanners);
		Assert.Contains(1, AdsManager.instance.hiddenIcons);
		Assert.Equal(music, Music());
		string[] scenes = pictures.Split(' ');
		for (int i = 0; i < scenes.Length; i++) {
			string text = Child<UILabel>(ed, "Text").text;
			Play(piece, ed, "tap");
			Assert.Equal(scenes[i], Child<UISprite>(ed, "Img").spriteName);
			if (i < scenes.Length - 1) Assert.NotEqual(text, Child<UILabel>(ed, "Text").text);
			if (piece == "ed2") Assert.Equal(i < 4 ? music : "", Music());
			if (piece == "ed3") Assert.Equal(i < 8, ed.transform.FindChild("StoryED3BGM").gameObject.activeSelf);
		}
		Assert.True(ed.transform.FindChild("Last").gameObject.activeSelf);
		Assert.Equal(gallery ? "button_Close_Large" : "button_reset", Child<UISprite>(ed, "Next").spriteName);
		if (piece == "ed3") Assert.Equal("Sounds/BGM9", Music());
		Play(piece, ed, "tap");
		Assert.True(ed == null);
		Assert.Equal(1, PlayerPrefs.GetInt("CompEnd0" + n));
		if (gallery) {
			Assert.Equal("Sounds/BGM4", Music());
			Assert.Equal(5, PlayerPrefs.GetInt("Money"));
		} else {
			Assert.Equal(0, PlayerPrefs.GetInt("Money"));
			Assert.Equal("", PlayerPrefs.GetString("EndingState"));
			Assert.True(Manager.goPsRose.activeSelf);
		}
	}

	[Fact]
	public void TapIsDroppedWhileNextsColliderIsOff () {
		GameObject ed = Open("ed1");
		GameObject next = ed.transform.FindChild("Next").gameObject;
		Assert.True(UICamera.Tap(next));
		Assert.False(UICamera.Tap(next));
		Engine.Run(1.2f);
		Assert.Equal("8", Child<UISprite>(ed, "Img").spriteName);
		Assert.True(UICamera.Tap(next));
	}

	[Fact]
	public void CoinTouchingWhatIsNotAWallStaysAsItIs () {
		GameObject coin = Open("coin");
		Play("coin", coin, "hit:Floor");
		Assert.Null(coin.GetComponent<AudioSource>().lastOneShot);
		Assert.Equal(0f, coin.GetComponent<Rigidbody>().velocity.x);
	}

	[Fact]
	public void StoryTapsPastTheLastTextLeaveItAsItIs () {
		GameObject story = Open("story");
		for (int i = 0; i < 5; i++) story.SendMessage("nextStory");
		Assert.Equal("text04", Child<UILabel>(story, "TextBox/Text").text);
		Assert.Equal("closeStoryItemPopUp", Child<BtnMng>(story, "Next").strFuncName);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OnlyTheGallerysCancelButtonClosesAnEnding (bool gallery) {
		GameObject ed = Open("ed2", gallery);
		Assert.Equal(gallery, Pieces.Play("ed2", ed, "close") == null);
		Assert.Equal(gallery, ed == null);
		Assert.Equal(gallery ? "Sounds/BGM4" : "Sounds/BGM7", Music());
	}
}
