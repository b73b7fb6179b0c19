using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CareerTests
{
	[Fact]
	public void LevelOneIsPlayedToItsEnd()
	{
		using (Session g = new Session())
		{
			g.Run("click \"Main Camera\" Play", "click ModeMenu CareerMode", "wait 10.1", "click \"Main Camera\" LevelNumber 1");
			CareerMode career = Session.Get<CareerMode>("Main Camera");
			Assert.Equal(Vector3.zero, GameObject.Find("Car").transform.position);
			Assert.Equal("Collect 5 checkpoints.", career.TargetSentenceText.text);
			Assert.Equal(0, Time.timeScale);
			g.Run("click \"Main Camera\" TargetOKClick");
			Assert.Equal("00/05", career.CheckPointText.text);
			Assert.Equal(1, Time.timeScale);
			g.Run("wait 2", "trigger Car CP1");
			Assert.Equal("01/05", career.CheckPointText.text);
			Assert.Null(GameObject.Find("CP1"));
			Assert.True(BGSound.Instance.PointCollect.isPlaying);
			g.Run("trigger Car CP2", "trigger Car CP3", "trigger Car CP4", "trigger Car CP5");
			Assert.True(Session.Get<GameOver>("Main Camera").levelcompleted.enabled);
			Assert.Equal("3 x100=", Session.Get<Text>("StarText").text);
			Assert.Equal("350", Session.Get<Text>("TotalScoreText").text);
			Assert.Equal(3, PlayerPrefs.GetInt("StarScore1"));
			Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
			Assert.Equal(2, PlayerPrefs.GetInt("ParkingPlace"));
			Assert.False(BGSound.Instance.HighAcc.isPlaying);
			Assert.False(Session.Get<RCC_CarControllerV3>("Car").engineRunning);
			// Retry stores one less than the stored level, so level 1 again.
			g.Run("click \"Main Camera\" RetryClick", "click \"Main Camera\" TargetOKClick");
			Assert.Equal("01", Session.Get<Text>("LevelNumberText").text);
			g.Run("click \"Main Camera\" ChooseLevelClick");
			Assert.True(Session.Get<Canvas>("ChooseLevelCanvas").enabled);
			g.Run("click \"Main Camera\" HomeClick");
			Assert.Equal("ChooseCar", Scenes.Current);
			Assert.NotNull(GameObject.Find("forSound").GetComponent<AudioListener>());
		}
	}

	[Fact]
	public void OnlyTheLevelsColoursCount()
	{
		using (Session g = new Session())
		{
			CareerMode career = g.ToLevel(1);
			GameObject yellow = new GameObject("Yellow") { tag = "YellowCheckPoint" };
			yellow.AddComponent<Collider>();
			g.Run("trigger Car Yellow");
			Assert.Equal(0, career.CurrentCheckPoint);
			Assert.Null(GameObject.Find("Yellow"));
			GameObject red = new GameObject("Red") { tag = "RedCheckPoint" };
			red.AddComponent<Collider>();
			g.Run("trigger Car Red");
			Assert.Equal(1, career.CurrentCheckPoint);
		}
	}

	[Fact]
	public void StarsComeFromTheTime()
	{
		// Level 1 counts up with starscore 200: three stars up to 100 s, two up to 150 s.
		int[] expected = { 3, 2, 1 };
		int[] seconds = { 100, 150, 151 };
		for (int i = 0; i < 3; i++)
			using (Session g = new Session())
			{
				CareerMode career = g.ToLevel(1);
				PlayerPrefs.SetInt("StarScore1", 2);
				career.timer = seconds[i];
				Session.Get<GameOver>("Main Camera").gameover();
				Assert.Equal(expected[i], PlayerPrefs.GetInt("Stars"));
				Assert.Equal(System.Math.Max(2, expected[i]), PlayerPrefs.GetInt("StarScore1"));
			}
	}

	[Fact]
	public void LevelTwentySixScoresItsElapsedTime()
	{
		using (Session g = new Session())
		{
			CareerMode career = g.ToLevel(26, 26);
			g.Run("wait 10");
			Assert.Equal(10, career.timer);
			Session.Get<GameOver>("Main Camera").gameover();
			Assert.Equal(3, PlayerPrefs.GetInt("Stars"));
		}
	}

	[Fact]
	public void TheLastLevelUnlocksNothingFurther()
	{
		using (Session g = new Session())
		{
			g.ToLevel(30, 30);
			Session.Get<GameOver>("Main Camera").gameover();
			Assert.Equal(30, PlayerPrefs.GetInt("ParkingPlace"));
			Assert.Equal(30, PlayerPrefs.GetInt("unlockLevel"));
			g.Run("click \"Main Camera\" RetryClick", "wait 0.1");
			Assert.True(Session.Get<GameOver>("Main Camera").levelcompleted.enabled);
		}
	}

	[Fact]
	public void ClocksCountUpThenDownToTimesUp()
	{
		using (Session g = new Session())
		{
			CareerMode career = g.ToLevel(9, 10);
			g.Run("wait 3.01");
			Assert.Equal("00:03", career.time.text);
			g.Run("click \"Main Camera\" HomeClick");
			career = g.ToLevel(10, 10);
			g.Run("wait 5.01");
			Assert.Equal("01:15", career.time.text);
			g.Run("wait 75");
			Assert.True(career.TimesUpCanvas.enabled);
			Assert.Equal(0, Time.timeScale);
			Assert.False(BGSound.Instance.HighAcc.isPlaying);
			Assert.False(BGSound.Instance.playarea1.isPlaying);
			g.Run("wait 2");
			Assert.Equal("00:00", career.time.text);
		}
	}
}
