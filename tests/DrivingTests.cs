/*
 * Drives the in-game HUD, car flight and level hazards through Session's typed commands, then
 * checks component fields, static flags, PlayerPrefs and the printed log. Each test starts a fresh
 * Session and reaches free mode or a career level. It then alternates commands with assertions, so
 * later steps depend on the state earlier ones left. Waits are set just either side of each game
 * delay, which pins that delay to a narrow window.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests
{
	[Fact]
	public void HudPanelsAndCarSettings()
	{
		using (Session g = new Session())
		{
			// Run returns only what these three commands printed, and the 10.4 s wait carries the
			// game past the loading screen into free mode.
			string banner = g.Run("click \"Main Camera\" Play", "click ModeMenu FreeMode", "wait 10.4");
			Assert.Contains("ad: banner shown", banner);
			playarea hud = Session.Get<playarea>("Main Camera");
			RCC_CarControllerV3 car = Session.Get<RCC_CarControllerV3>("Car");
			g.Run("click \"Main Camera\" SettingClick");
			Assert.True(hud.Setting.enabled);
			// While the settings panel is open the other HUD buttons are locked, and a second
			// SettingClick closes it and unlocks them.
			Assert.False(hud.pause123.interactable || hud.gearing123.interactable || hud.gas123.interactable);
			g.Run("click \"Main Camera\" SettingClick");
			Assert.True(hud.pause123.interactable && hud.gearing123.interactable);
			g.Run("click \"Main Camera\" GearingClick");
			Assert.True(hud.Gearing.enabled);
			Assert.False(hud.setting123.interactable);
			g.Run("click \"Main Camera\" ABSClick");
			// ABSClick toggles: the first press raises brake torque to 1500 and turns ABS off, and
			// the second press puts the torque back to 1000.
			Assert.Equal(1500, car.brakeTorque);
			Assert.False(car.ABS);
			g.Run("click \"Main Camera\" ABSClick", "click \"Main Camera\" TCClick");
			Assert.Equal(1000, car.brakeTorque);
			// TCClick toggles top speed the same way, giving 70 on the first press and 100 on the
			// second.
			Assert.Equal(70, car.maxspeed);
			g.Run("click \"Main Camera\" TCClick");
			Assert.Equal(100, car.maxspeed);
			g.Run("click \"Main Camera\" RearClick", "click \"Main Camera\" RearClick");
			Assert.Equal("Front", hud.Rear.texture.name);
			g.Run("click \"Main Camera\" AutoClick");
			Assert.Equal("offroad", hud.Auto.texture.name);
			Assert.Equal(1, PlayerPrefs.GetInt("rear0"));
			g.Run("click \"Main Camera\" PauseClick");
			Assert.True(hud.pause.enabled);
			Assert.Equal(0, Time.timeScale);
			g.Run("click \"Main Camera\" ResumeClick");
			Assert.Equal(1, Time.timeScale);
			Assert.Contains("more games", g.Run("click \"Main Camera\" MoregamesClick"));
			Assert.Contains("rate us", g.Run("click \"Main Camera\" RateUsClick"));
			g.Run("click \"Main Camera\" RestartClick");
			// RestartClick reloads the same FreeMode scene, while CancleClick prints an
			// interstitial and leaves for ChooseCar.
			Assert.Equal("FreeMode", Scenes.Current);
			Assert.Contains("interstitial", g.Run("click \"Main Camera\" CancleClick"));
			Assert.Equal("ChooseCar", Scenes.Current);
		}
	}

	[Fact]
	public void CareerBoostComesBackAfterTenSeconds()
	{
		using (Session g = new Session())
		{
			CareerMode career = g.ToLevel(1);
			// The booster stays locked for ten seconds: it is still off after 9.9 s and back on
			// after a further 0.2 s, 10.1 s in all.
			g.Run("click \"Main Camera\" boosterClick", "wait 9.9");
			Assert.False(career.Buster.interactable);
			g.Run("wait 0.2");
			Assert.True(career.Buster.interactable);
		}
	}

	[Fact]
	public void ResetAndRepair()
	{
		using (Session g = new Session())
		{
			g.ToFreeMode();
			g.Run("set Car Transform position 3 0 60", "set Car Transform eulerAngles 0 90 0", "set Car Rigidbody velocity 5 0 0",
				"click \"Main Camera\" Reset123Car");
			Transform car = GameObject.Find("Car").transform;
			// Reset123Car ignores where the car was placed and returns it to (0, 0, 50), upright
			// and at rest.
			Assert.Equal(new Vector3(0, 0, 50), car.position);
			Assert.Equal(Quaternion.identity.eulerAngles, car.eulerAngles);
			Assert.Equal(Vector3.zero, Session.Get<Rigidbody>("Car").velocity);
			// A fan hit 3 s after the wings open, before the flight settles, breaks the fan but does not land the car.
			GameObject fan = GameObject.Find("Fan1");
			// This is the same 14 m/s push and 0.1 s wait that start flight in
			// TheCarOpensItsWingsAndFlies.
			g.Run("click \"Main Camera\" PlaneClick", "wait 3.1", "set Car Rigidbody velocity 0 0 14", "wait 0.1", "collide Car City Fan1");
			Assert.False(fan.activeSelf);
			Assert.Null(GameObject.Find("WingTrail1"));
			Assert.Contains("Car repaired", g.Run("click \"Main Camera\" RepairClick"));
			Assert.True(fan.activeSelf);
			// RepairClick re-enables the broken fan and clears its hit counter to 0, and the wing
			// trail object comes back.
			Assert.Equal(0, fan.GetComponent<Fan>().Check);
			Assert.NotNull(GameObject.Find("WingTrail1"));
			Assert.True(DriveMe.IsFlyCar);
		}
	}

	[Fact]
	public void TheCarOpensItsWingsAndFlies()
	{
		using (Session g = new Session())
		{
			g.ToLevel(1);
			DriveMe drive = Session.Get<DriveMe>("Car");
			AnimationState wings = GameObject.Find("Wings").GetComponent<Animation>()["Take 001"];
			g.Run("click \"Main Camera\" PlaneClick");
			// PlaneClick turns the icon green and plays the wing animation forward at speed 1, and
			// the fan hit at the end plays it back at speed -1 and turns the icon red.
			Assert.Equal("planegreen", Session.Get<RawImage>("PlaneIcon").texture.name);
			Assert.Equal(1, wings.speed);
			g.Run("set Car Rigidbody velocity 0 0 14", "wait 0.1");
			Assert.True(DriveMe.IsFlyCar);
			Assert.False(Session.Get<Rigidbody>("Car").useGravity);
			g.Run("wait 3.2");
			Assert.True(GameObject.Find("Joystick").activeSelf);
			Assert.False(Session.Get<CareerMode>("Main Camera").steer.enabled);
			g.Run("click \"Main Camera\" SettingGearDisable");
			Assert.False(Session.Get<CareerMode>("Main Camera").setting123.image.enabled);
			Vector3 before = drive.transform.position;
			float heading = drive.transform.eulerAngles.y;
			// Moving the knob 2 units sideways for 0.5 s must both carry the car more than 4 units
			// and change its heading.
			g.Run("set JoyKnob Transform localPosition 2 0 0", "wait 0.5");
			Assert.True(Vector3.Distance(before, drive.transform.position) > 4);
			Assert.NotEqual(heading, drive.transform.eulerAngles.y, 0);
			g.Run("set JoyKnob Transform localPosition 0 0 0", "set Car Transform eulerAngles 20 0 10", "wait 5");
			// With the knob centred, a car tilted 20 by 10 degrees levels its pitch to within one
			// degree over 5 s.
			Assert.InRange(drive.transform.eulerAngles.x, 0, 1);
			g.Run("set Car Transform position 0 60 0", "wait 0.02");
			// Placed at height 60, the flying car is brought down to exactly 40 within one 0.02 s
			// step.
			Assert.Equal(40, drive.transform.position.y);
			Fan fan = Session.Get<Fan>("Fan1");
			g.Run("collide Car City Fan1");
			// A fan hit in flight counts 1 on the fan, removes it, spawns sparks and ends the
			// flight.
			Assert.Equal(1, fan.Check);
			Assert.Null(GameObject.Find("Fan1"));
			Assert.NotNull(GameObject.Find("Sparks(Clone)"));
			Assert.False(DriveMe.IsFlyCar);
			Assert.Equal(-1, wings.speed);
			Assert.Equal("planered", Session.Get<RawImage>("PlaneIcon").texture.name);
		}
	}

	[Fact]
	public void TheMainFanEndsTheFlight()
	{
		using (Session g = new Session())
		{
			g.ToFreeMode();
			g.Run("click \"Main Camera\" PlaneClick", "set Car Rigidbody velocity 0 0 14", "wait 3.5", "collide Car City MainFan");
			Assert.True(Session.Get<DriveMe>("Car").IsMainFan);
			Assert.False(DriveMe.IsFlyCar);
			Assert.True(Session.Get<Rigidbody>("Car").useGravity);
			Assert.False(GameObject.Find("Joystick") != null);
		}
	}

	[Fact]
	public void WaterEndsTheGameAndDustRises()
	{
		using (Session g = new Session())
		{
			CareerMode career = g.ToLevel(1);
			g.Run("set Car Rigidbody velocity 0 0 5", "set Car Transform position -40 0 -40", "wait 0.1");
			ParticleSystem dust = GameObject.Find("Dust1").GetComponent<ParticleSystem>();
			// Dust plays at 5 m/s but stops at 4 m/s, so its speed threshold lies between the two.
			Assert.True(dust.isPlaying);
			g.Run("set Car Rigidbody velocity 0 0 4", "wait 0.1");
			Assert.False(dust.isPlaying);
			g.Run("collide Car waterrrr", "wait 2.9");
			// Game over follows the water hit after 2.9 to 3.1 s, bringing an interstitial, a
			// kinematic car and stopped time.
			Assert.False(career.GameoverCanvas.enabled);
			Assert.Contains("interstitial", g.Run("wait 0.2"));
			Assert.True(career.GameoverCanvas.enabled);
			Assert.True(Session.Get<Rigidbody>("Car").isKinematic);
			Assert.Equal(0, Time.timeScale);
		}
	}
}
