/*
 * Drives the menu scenes before play: the sound manager, language and controller choices, car
 * selection, unlock, mode choice, loading and the level picker. Each test starts its own Session
 * and checks PlayerPrefs keys, UI text, canvases, scene names and the printed log after typed
 * commands. Choices stored in PlayerPrefs are read back by later scenes, as the language test
 * shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SoundManagerOutlivesScenesAndFollowsPlay()
	{
		using (Session g = new Session())
		{
			BGSound sound = BGSound.Instance;
			Assert.True(sound.BackGroundSound.isPlaying);
			g.Run("load Splash");
			// Reloading Splash must not add a second sound manager: exactly one stays active, and
			// it is the same instance.
			Assert.Single(Host.Active<BGSound>());
			Assert.Same(sound, BGSound.Instance);

			g.ToFreeMode();
			Assert.False(sound.BackGroundSound.isPlaying);
			Assert.True(sound.playarea1.isPlaying && sound.HighAcc.isPlaying && sound.LowAcc.isPlaying);
			g.Run("set Car Rigidbody velocity 0 0 10", "set Car RCC_CarControllerV3 gasInput 1", "wait 0.1");
			// 10 m/s is 36 km/h, so with the gas held the low engine loop's pitch is 36 / 270 × 5
			// ≈ 0.667 and its volume is 36 / 54 ≈ 0.667.
			Assert.Equal(36f / 270 * 5, sound.LowAcc.pitch, 3);
			Assert.Equal(36f / 54, sound.LowAcc.volume, 3);
			g.Run("set Car RCC_CarControllerV3 gasInput 0", "wait 0.1");
			Assert.Equal(0, sound.LowAcc.volume);
			g.Run("trigger Man Car");
			Assert.True(sound.man.isPlaying);
			// With soundImage stored as 1 before free mode starts again, the play-area loop stays
			// off.
			g.Run("click \"Main Camera\" HomeClick", "pref soundImage 1", "click \"Main Camera\" Play", "click ModeMenu FreeMode", "wait 10.1");
			Assert.False(sound.playarea1.isPlaying);
		}
	}

	[Fact]
	public void LanguageButtonsStoreTheirCodeAndRelabelTheMenu()
	{
		using (Session g = new Session())
		{
			Assert.Equal(3, PlayerPrefs.GetInt("Localize_Language"));
			Assert.Equal("English", Session.Get<Text>("English").text);
			// Each entry is a button, the code it stores under Localize_Language and the label
			// then shown on the English text, and English comes last so the menu ends with code 3
			// as it began.
			var buttons = new[] { ("ChineseTraditionalClick", 1, "英語"), ("ChineseSimplifiedClick", 2, "英语"), ("JapaneseClick", 4, "英語"),
				("KoreanClick", 5, "영어"), ("SpanishClick", 6, "Inglés"), ("ArabicClick", 7, "الإنجليزية"), ("EnglishClick", 3, "English") };
			foreach (var (button, code, english) in buttons)
			{
				g.Run("click Menu Languageclick");
				Assert.True(Session.Get<Canvas>("Languages").enabled);
				g.Run("click Menu " + button);
				Assert.Equal(code, PlayerPrefs.GetInt("Localize_Language"));
				Assert.Equal(english, Session.Get<Text>("English").text);
				Assert.False(Session.Get<Canvas>("Languages").enabled);
			}
			// Substring(16) drops the first 16 characters of the Chinese_T line printed by show,
			// leaving only its label.
			Assert.Equal("繁體中文", g.Run("click Menu ChineseTraditionalClick", "show").Split('\n').First(l => l.StartsWith("text Chinese_T")).Substring(16));
			Assert.True(BGSound.Instance.BTSound.isPlaying);
		}
	}

	[Fact]
	public void OtherScreensTakeTheStoredLanguage()
	{
		using (Session g = new Session())
		{
			g.Run("click Menu JapaneseClick", "click \"Main Camera\" Play");
			Assert.Equal("フリーモード", Session.Get<Text>("FreeMode").text);
			g.Run("click ModeMenu Back");
			// Level 10 must be unlocked before it can be picked, so the second argument is also
			// 10.
			g.ToLevel(10, 10);
			Assert.Equal("80秒以内にチェックポイントを5個集めよう。", Session.Get<Text>("TargetSentenceText").text);
			Assert.Equal("タイムアップ", Session.Get<Text>("Timesup").text);
			g.Run("click \"Main Camera\" HomeClick");
			g.ToFreeMode();
			Assert.Equal("燃料切れです！", Session.Get<Text>("NoFuelText").text);
		}
	}

	[Fact]
	public void ControlSchemeIsStoredAndHandedToTheCarControls()
	{
		using (Session g = new Session())
		{
			// The control canvas is enabled by hand so the test can see a choice close it.
			Session.Get<Canvas>("control").enabled = true;
			g.Run("click Controller wheel");
			Assert.Equal(2, PlayerPrefs.GetInt("Input_Controllers"));
			Assert.False(Session.Get<Canvas>("control").enabled);
			Assert.True(BGSound.Instance.BTSound.isPlaying);
			g.Run("click Controller joystick");
			g.ToFreeMode();
			// After the joystick choice the free-mode mobile controls read controller 1, whereas
			// the wheel choice stored 2.
			Assert.Equal(1, Session.Get<RCC_MobileButtons>("PlayAreaCanvas").controller);
		}
	}

	[Fact]
	public void TouchingCarFivePicksIt()
	{
		using (Session g = new Session())
		{
			Assert.Equal("1000", Session.Get<Text>("Rate").text);
			// The first finger misses; the second lands on car 5.
			g.Run("touch 100 100 390 360");
			// Car 5 is stored as UserCar 4, counting from 0, and picking it narrows the view to 27
			// degrees and hides car1 and car6.
			Assert.Equal(4, PlayerPrefs.GetInt("UserCar"));
			Assert.True(SelectCar.cartouch);
			GameObject cam = GameObject.Find("Main Camera");
			Assert.Equal(27, cam.GetComponent<Camera>().fieldOfView);
			Assert.True(cam.transform.eulerAngles.y > 300);
			Assert.Null(GameObject.Find("car1"));
			Assert.Null(GameObject.Find("car6"));
			g.Run("click \"Main Camera\" getLeftHit");
			Assert.Equal(0, PlayerPrefs.GetInt("UserCar"));
			Assert.True(BGSound.Instance.BTSound.isPlaying);
			g.Run("click \"Main Camera\" back");
			Assert.NotNull(GameObject.Find("car1"));
		}
	}

	[Fact]
	public void UnlockShowsARewardedVideoOnlyOnline()
	{
		using (Session g = new Session())
		{
			Session.Internet(false);
			Assert.DoesNotContain("rewarded", g.Run("click \"Main Camera\" UnlockCarClick", "wait 0.1"));
			Session.Internet(true);
			Assert.Contains("rewarded video", g.Run("click \"Main Camera\" UnlockCarClick", "wait 0.1"));
		}
	}

	[Fact]
	public void ModeSelectionLeadsToLoading()
	{
		using (Session g = new Session())
		{
			g.Run("click \"Main Camera\" Play");
			Assert.Equal("Main", Scenes.Current);
			g.Run("click ModeMenu Back");
			Assert.Equal("ChooseCar", Scenes.Current);
			g.Run("click \"Main Camera\" Play", "click ModeMenu CareerMode");
			Assert.Equal("Loading", Scenes.Current);
			Assert.Equal(1, PlayerPrefs.GetInt("CareerMode"));
			Assert.Equal(1, PlayerPrefs.GetInt("SelectLevelClick"));
			g.Run("load Main", "click ModeMenu FreeMode");
			Assert.Equal(0, PlayerPrefs.GetInt("CareerMode"));
		}
	}

	[Fact]
	public void LoadingCountsToAHundredThenOpensTheMode()
	{
		using (Session g = new Session())
		{
			g.Run("click \"Main Camera\" Play", "click ModeMenu FreeMode", "wait 5");
			// The loading bar fills over about 10 s: it is half full at 5 s, still loading at 9.8
			// s and in free mode by 10.1 s, which is why ToFreeMode waits 10.1 s.
			Assert.InRange(Session.Get<Image>("LevelSCR").fillAmount, 0.48f, 0.51f);
			Assert.Equal("Loading", Scenes.Current);
			g.Run("wait 4.8");
			Assert.Equal("Loading", Scenes.Current);
			g.Run("wait 0.3");
			Assert.Equal("FreeMode", Scenes.Current);
		}
	}

	[Fact]
	public void LevelPickerStartsOnlyUnlockedLevels()
	{
		using (Session g = new Session())
		{
			// unlockLevel 3 opens levels up to 3 only, and StarScore2 picks the star picture shown
			// for level 2.
			g.Run("pref unlockLevel 3", "pref 1234567 100", "pref StarScore2 2", "click \"Main Camera\" Play", "click ModeMenu CareerMode", "wait 10.1");
			Assert.True(Session.Get<Canvas>("ChooseLevelCanvas").enabled);
			Assert.False(Session.Get<RawImage>("Lock3").enabled);
			Assert.True(Session.Get<RawImage>("Lock4").enabled);
			Assert.Equal("2stars", Session.Get<RawImage>("Stars2").texture.name);
			g.Run("click \"Main Camera\" LevelNumber 4");
			Assert.True(Session.Get<Canvas>("ChooseLevelCanvas").enabled);
			Assert.False(Session.Get<Canvas>("TargetCanvas").enabled);
			// A locked level leaves the picker open, while an unlocked one shows its goal panel
			// with time stopped.
			g.Run("click \"Main Camera\" LevelNumber 3");
			Assert.True(Session.Get<Canvas>("TargetCanvas").enabled);
			Assert.Equal(0, Time.timeScale);
			g.Run("click \"Main Camera\" ChooseLevelBack");
			Assert.Equal("Main", Scenes.Current);
		}
	}
}
