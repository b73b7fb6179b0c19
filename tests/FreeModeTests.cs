/*
 * Checks the free-mode fuel timer. RunOutOfFuel starts at 03:00 and waits just past 180 s with the
 * car moving. Each test then clicks a refuel button, having switched the internet on or off first
 * through Session.Internet.
 */
using UnityEngine;
using Xunit;

public class FreeModeTests
{
	static playarea RunOutOfFuel(Session g)
	{
		g.ToFreeMode();
		playarea free = Session.Get<playarea>("Main Camera");
		Assert.Equal("03:00", free.time.text);
		g.Run("set Car Rigidbody velocity 0 0 10", "wait 180.01");
		return free;
	}

	[Fact]
	public void FuelRunsOutAndARefuelGivesThreeOrSixMinutes()
	{
		using (Session g = new Session())
		{
			Session.Internet(true);
			playarea free = RunOutOfFuel(g);
			Assert.True(free.fuelcanvas.enabled);
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(Vector3.zero, Session.Get<Rigidbody>("Car").velocity);
			// Running out of fuel stops time and the car and removes the shared audio object, and
			// a successful refuel brings it back.
			Assert.Null(GameObject.Find("All Audio Sources"));
			g.Run("click \"Main Camera\" RefuelClick", "wait 0.1");
			Assert.False(free.fuelcanvas.enabled);
			Assert.Equal("03:00", free.time.text);
			Assert.NotNull(GameObject.Find("All Audio Sources"));
			g.Run("wait 180.01", "click \"Main Camera\" XFuelClick", "wait 0.1");
			Assert.Equal("06:00", free.time.text);
		}
	}

	[Fact]
	public void WithNoInternetTheFuelIsNotGiven()
	{
		using (Session g = new Session())
		{
			Session.Internet(false);
			playarea free = RunOutOfFuel(g);
			g.Run("click \"Main Camera\" RefuelClick", "wait 0.1");
			// Offline, RefuelClick only shows the no-internet panel, and the fuel panel stays up.
			Assert.True(free.NoInternetCanvas.enabled);
			Assert.True(free.fuelcanvas.enabled);
			g.Run("click \"Main Camera\" NoInternetOk");
			Assert.Equal("ChooseCar", Scenes.Current);
		}
	}
}
