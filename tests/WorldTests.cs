/*
 * Checks the in-world objects during free mode and career levels: the follow cameras, the AI car
 * and its waypoints, the flyer and the pedestrians. It also covers the map tile, the arrow, UI
 * scale, wheel spin and gizmos. Tests place objects with set commands, step time with waits, and
 * compare positions, angles and component fields to expected numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void CamerasFollowTheChosenCar()
	{
		using (Session g = new Session())
		{
			g.Run("pref UserCar 2");
			g.ToFreeMode();
			CamHandle cam = Session.Get<CamHandle>("Main Camera");
			GameObject car = GameObject.Find("Car");
			// UserCar 2 selects index 2 of the camera's car list, which is the object named Car,
			// and it is the only one active.
			Assert.Same(cam.UserCar[2], car);
			Assert.Single(cam.UserCar, c => c.activeSelf);
			g.Run("set Car Rigidbody velocity 0 0 20", "wait 0.1");
			// At 20 m/s the view widens to 60 degrees and the camera sits 6.4 units from the car
			// on the ground plane.
			Assert.Equal(60, Session.Get<Camera>("Main Camera").fieldOfView, 3);
			Vector3 offset = cam.transform.position - car.transform.position;
			Assert.Equal(6.4f, new Vector3(offset.x, 0, offset.z).magnitude, 2);
			g.Run("set Car Rigidbody velocity 0 0 -5", "wait 3");
			Assert.True(cam.transform.eulerAngles.y > 60);
			g.Run("click \"Main Camera\" CamClick");
			// Each CamClick moves to another setting: the first gives distance 3.8 and height 2,
			// and the next gives height 1.1.
			Assert.Equal(3.8f, cam.distance);
			Assert.Equal(2, cam.height);
			g.Run("click \"Main Camera\" CamClick");
			Assert.Equal(1.1f, cam.height);
			Vector3 chase = GameObject.Find("FollowCamera").transform.position;
			g.Run("wait 1");
			Vector3 wanted = car.transform.position + car.transform.rotation * new Vector3(0, 3, -6);
			// After 1 s the chase camera must be closer than before to the point 3 up and 6 behind
			// the car, though not necessarily on it.
			Assert.True(Vector3.Distance(GameObject.Find("FollowCamera").transform.position, wanted) < Vector3.Distance(chase, wanted));
		}
	}

	[Fact]
	public void TheAiCarDrivesItsLoop()
	{
		using (Session g = new Session())
		{
			g.ToFreeMode();
			AI_Car ai = Session.Get<AI_Car>("AICar");
			// Its first waypoint, at (30, 0, 0), is ahead (not its group at the origin): no steer, full torque.
			Assert.Equal(0, ai.FrontLeftWheel.steerAngle, 3);
			Assert.Equal(20, ai.RearLeftWheel.motorTorque);
			g.Run("set AICar Transform position 30 0 -2", "wait 0.02");
			// Reaching (30, 0, -2), next to the first waypoint, advances the target index to 1.
			Assert.Equal(1, ai.curentObj);
			g.Run("set AICar Transform position 27 0 36", "wait 0.02");
			Assert.Equal(30, ai.FrontLeftWheel.steerAngle, 1);
			// Near the waypoint the cap falls to TurnSpeed: at 18 km/h it brakes.
			g.Run("set AICar Rigidbody velocity 5 0 0", "wait 0.02");
			Assert.Equal(-1, ai.RearLeftWheel.motorTorque);
			Assert.Equal(100, ai.RearLeftWheel.brakeTorque);
			g.Run("set AICar AI_Car curentObj 3", "set AICar Transform position 70 0 1", "wait 0.02");
			// Passing waypoint 3 wraps the index back to 0, so the car keeps driving its loop.
			Assert.Equal(0, ai.curentObj);
			g.Run("set AICar Rigidbody velocity 10 0 0", "click AICar BreakCar");
			// BreakCar at 10 m/s puts 30000 brake torque on the front wheel.
			Assert.Equal(30000, ai.FrontLeftWheel.brakeTorque);
		}
	}

	[Fact]
	public void AStuckAiCarGoesBackToItsStart()
	{
		using (Session g = new Session())
		{
			g.ToFreeMode();
			g.Run("wait 5", "set AICar Transform position 50 0 20", "wait 15.1");
			// Left at (50, 0, 20) for 15.1 s, the AI car is put back at its start, (30, 0, -10).
			Assert.Equal(new Vector3(30, 0, -10), GameObject.Find("AICar").transform.position);
		}
	}

	[Fact]
	public void TheFlyerStartsOverAtEnd()
	{
		using (Session g = new Session())
		{
			g.ToFreeMode();
			Transform flyer = GameObject.Find("AIFLY").transform;
			Assert.True(GameObject.Find("AIFLY").GetComponent<Animation>().IsPlaying("Take 001"));
			float z = flyer.position.z;
			g.Run("wait 1");
			// The flyer moves 7 units along z each second until END sends it back near z = 0.
			Assert.Equal(z + 7, flyer.position.z, 1);
			g.Run("collide AIFLY END");
			Assert.InRange(flyer.position.z, 0, 0.2f);
		}
	}

	[Fact]
	public void PedestriansWalkFallAndStartOver()
	{
		using (Session g = new Session())
		{
			g.ToFreeMode();
			CharacterWalkinggirl girl = Session.Get<CharacterWalkinggirl>("Girl");
			Transform man = GameObject.Find("Man").transform;
			float z = girl.transform.position.z;
			// Both walk on to their second waypoint, not to their group at the origin.
			g.Run("wait 1");
			// Walkers move 2 units per second along z.
			Assert.Equal(z + 2, girl.transform.position.z, 1);
			Assert.Equal(z + 2, man.position.z, 1);
			g.Run("trigger Girl Car");
			Assert.False(girl.Walk);
			Assert.True(girl.GetComponent<Animation>().IsPlaying("death"));
			Assert.True(BGSound.Instance.girl.isPlaying);
			// The first check, 10 s on, finds her moved since her start; the next finds her still.
			g.Run("wait 10");
			Assert.False(girl.Walk);
			g.Run("wait 10");
			Assert.True(girl.Walk);
			// Once walking again she starts over near z = 5.
			Assert.InRange(girl.transform.position.z, 5, 5.1f);
		}
	}

	[Fact]
	public void TilesArrowScaleWheelsAndGizmos()
	{
		using (Session g = new Session())
		{
			g.ToLevel(6, 6);
			g.Run("set Car Transform position 330 0 -350", "wait 0.02");
			Assert.Equal(new Vector3(624, 0, -666), GameObject.Find("MapTile").transform.position);
			// Level 6 counts red checkpoints: the arrow faces the first one, at (0, 1, 20).
			Transform arrow = GameObject.Find("Arrow").transform;
			Assert.Equal(Quaternion.LookRotation(new Vector3(0, 1, 20), Vector3.up).eulerAngles, arrow.eulerAngles);
			// Comparing the ToString forms rounds away tiny float differences in the scaled size.
			Assert.Equal(new Vector2(240, 120).ToString(), Session.Get<RectTransform>("UIElement").sizeDelta.ToString());
			g.Run("set RearLeftWheel WheelCollider rpm 100", "wait 0.5");
			// 100 rpm is 600 degrees per second, so 0.5 s turns the wheel mesh 300 degrees.
			Assert.Equal(300, Session.Get<WheelAlignment>("RearLeftWheelMesh").rotationValue, 0);
			string drawn = g.Run("gizmos Resetpoints");
			Assert.Equal(3, drawn.Split('\n').Count(l => l.Contains("line")));
			Assert.Contains("wire sphere (0, 0, 150)", drawn);
		}
	}
}
