/*
 * Tests the AI car controller and the car scripts around it by running them through the host's
 * frame loop. xUnit builds a new instance for each test, so the constructor's car, controller and
 * body are fresh every time: a car at the origin facing +z, a player object laid out like the race
 * scene's, and a target 50 m ahead. Nothing integrates motion, so Drive only sets the body's
 * velocity for the scripts to read, and tests move objects themselves when position matters.
 * Host.Step runs frames, optionally with a given frame time, and Host.Collide, Stay, Enter and
 * Exit deliver contacts between two objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The AI cars' driving and the helpers around it.</summary>
public class AiDrivingTests : Scene {

	readonly GameObject car;
	readonly AiCarControllerBangertest ai;
	readonly Rigidbody body;

	// An AI car at the origin facing +z, as the race scene holds it, with its target ahead.
	public AiDrivingTests() {
		Obj("AIBigHitAudio", Obj("playerloon", tag: "Player")).AddComponent<AudioSource>();
		car = Obj("698", tag: "AICar");
		body = car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<AudioController>();
		ai = car.AddComponent<AiCarControllerBangertest>();
		ai.Navigate = true;
		ai.originalpower = 600f;
		ai.bighitloonSounds = new[] { new AudioClip() };
		// The tests later read the target, centre-of-mass transform, waiting object and four
		// wheels without ever setting them.
		Fill(ai);
		ai.target.position = new Vector3(0, 0, 50);
		// The parent setter keeps the object's world pose, so the centre of mass stays where it is
		// and from now on moves with the car.
		ai.centerOfMassTransform.parent = car.transform;
	}

	/// <summary>
	/// Only the velocity the scripts read changes; the car itself stays put.
	/// </summary>
	void Drive(Vector3 velocity) { body.velocity = velocity; }

	[Fact]
	public void SteersAndThrottlesTowardsItsTarget() {
		// (30, 0, 30) lies 45° to the right of a car facing +z, which gives a positive steer
		// angle.
		ai.target.position = new Vector3(30, 0, 30);
		Drive(new Vector3(0, 0, 25));
		Host.Step(2);
		Assert.True(ai.frontLeftWheel.steerAngle > 0);
		Assert.Equal(ai.frontLeftWheel.steerAngle, ai.frontRightWheel.steerAngle);
		Assert.Equal(1800f, ai.frontLeftWheel.motorTorque, 1);
		Assert.Equal(0f, ai.rearLeftWheel.motorTorque);
		Assert.False(car.GetComponent<AudioController>().enabled);

		ai.target.position = new Vector3(-30, 0, 30);
		Host.Step(2);
		Assert.True(ai.frontLeftWheel.steerAngle < 0);
		Assert.True(ai.maxsteer2);
	}

	[Fact]
	public void BrakesInABrakeZoneWhenTooFast() {
		GameObject zone = Obj("BrakeZone", tag: "Brake");
		// 40 m/s is about 89 mph, far over the corner speed; one frame runs before the car is
		// placed in the zone.
		Drive(new Vector3(0, 0, 40));
		Host.Step();
		Host.Stay(car, zone);
		Host.Step();
		Assert.True(ai.brakeInput);
		Assert.Equal(-225f, ai.rearLeftWheel.motorTorque, 1);
		Assert.Equal(-4500f, ai.frontLeftWheel.motorTorque, 1);
		// 20 m/s is about 45 mph, over the corner speed of 30, in each physics step of a frame.
		Drive(new Vector3(0, 0, 20));
		Host.Step(1, 0.04f);
		Assert.True(ai.brakeInput);
		Assert.Equal(-225f, ai.rearLeftWheel.motorTorque, 1);

		// Out of the zone and at 10 m/s, about 22 mph, the brake clears and the front torque goes
		// back to the 1800 seen when steering.
		Host.Exit(car, zone);
		Drive(new Vector3(0, 0, 10));
		Host.Step(2);
		Assert.False(ai.Brake);
		Assert.Equal(1800f, ai.frontLeftWheel.motorTorque, 1);
	}

	[Fact]
	public void ReversesWhenStuckAndGivesUpAfterFiveTries() {
		// The car is never given a velocity, so it counts as stuck; the tracker keeps its target
		// on the waypoint at (-30, 0, 30), to the left.
		ai.loon = true;
		Transform waypoint = Obj("wp").transform;
		waypoint.position = new Vector3(-30, 0, 30);
		WaypointProgressTrackerBanger0712 tracker = Add<WaypointProgressTrackerBanger0712>(car, t => { t.waypoints = new[] { waypoint }; t.target = ai.target; });
		while (!ai.Reverseie) Host.Step(1, 1 / 60f);
		Assert.True(Time.timeSinceLevelLoad > 20);
		Host.Step(2, 1 / 60f);
		Assert.False(tracker.enabled);
		Assert.Equal(1f, ai.horizontalInput);
		Assert.Equal(40f, ai.frontLeftWheel.steerAngle);
		// One reverse at a time: 1.5 s on, it has ended and the car steers for its target. Still
		// stuck 2 s after that, the car backs up again.
		Host.Step(88, 1 / 60f);
		// Frames are counted from the one where Reverseie turned true: 2 + 88 = 90 frames is 1.5
		// s, 90 + 42 = 132 is 2.2 s, and 132 + 78 = 210 is 3.5 s.
		Assert.True(ai.horizontalInput < 0);
		Host.Step(42, 1 / 60f);
		Assert.False(ai.Reverseie);
		Host.Step(78, 1 / 60f);
		Assert.True(ai.Reverseie);
		// Thirty more seconds of being stuck use up the five reverses, after which the car stops
		// navigating.
		Host.Step(30 * 60, 1 / 60f);
		Assert.Equal(5, ai.reversecount);
		Assert.False(ai.Navigate);
		Assert.Equal(1f, ai.engineTorque);
	}

	[Fact]
	public void BacksClearOfABarrierAndDrivesOn() {
		ai.loon = true;
		WaypointProgressTrackerBanger0712 tracker = Add<WaypointProgressTrackerBanger0712>(car, t => { t.waypoints = new[] { ai.target }; t.target = ai.target; });
		while (!ai.Reverseie) Host.Step();
		// Free of the barrier, the car rolls back while reversing, then slows and pulls away at 4 m/s².
		float v = 0;
		for (int frame = 0; frame < 12 * 50; frame++) {
			// Speed changes by 0.08 m/s a frame. It goes backwards to at most 4 m/s while the AI
			// reverses and forwards to at most 10 m/s otherwise, and 12 × 50 frames cover 12 s at
			// 0.02 s a frame.
			v = ai.verticalInput < 0 ? System.Math.Max(v - 0.08f, -4) : System.Math.Min(v + 0.08f, 10);
			Drive(car.transform.forward * v);
			Host.Step();
		}
		Assert.True(ai.Navigate && tracker.enabled);
		// 10 m/s is about 22.4 mph, so a speed over 20 shows the car has pulled away close to its
		// top speed.
		Assert.True(ai.speed > 20);
		Assert.True(ai.frontLeftWheel.motorTorque > 0);
	}

	[Fact]
	public void HitsCountAgainstWallsAndShoveAfterCarHits() {
		ai.damage = true;
		ai.bangers = false;
		Drive(new Vector3(0, 0, 20));
		Host.Step();
		GameObject wall = Obj("Wall", tag: "Wall");
		// Only the harder of the two wall impacts counts, 20 against 6; against another AI car, 12
		// sets the shove flag and 3 does not.
		Host.Collide(car, wall, new Vector3(0, 0, 6), Vector3.zero, Vector3.forward);
		Assert.Equal(0, ai.hit);
		Assert.Equal(0, ai.bighitloon.plays);
		Host.Collide(car, wall, new Vector3(0, 0, 20), Vector3.zero, Vector3.forward);
		Assert.Equal(1, ai.hit);
		Assert.True(ai.wallriding);
		Assert.Equal(1, ai.bighitloon.plays);

		GameObject other = Obj("6", tag: "AICar");
		Host.Collide(car, other, new Vector3(0, 0, 3), Vector3.zero, Vector3.forward);
		Assert.False(ai.bighitrelease);
		Host.Collide(car, other, new Vector3(0, 0, 12), Vector3.zero, Vector3.forward);
		Assert.True(ai.bighitrelease);
		// The force sum is cleared so that the next frame's force shows only the shove.
		body.force = Vector3.zero;
		Host.Step();
		Assert.True(body.force.z >= 10000f);
	}

	[Fact]
	public void NoWallHitsCountWithDamageOffNorLoonSoundsInBangers() {
		// With damage left off, even an impact of 20 on a WallStraight counts no hit, and the
		// bangers sound plays in place of the loon one.
		GameObject wall = Obj("WallStraight", tag: "WallStraight");
		Host.Step();
		Host.Collide(car, wall, new Vector3(0, 0, 20), Vector3.zero, Vector3.forward);
		Assert.Equal(0, ai.hit);
		Assert.Equal(1, ai.bighit.plays);
		Assert.Equal(0, ai.bighitloon.plays);
	}

	[Fact]
	public void StopsDrivingAfterTheFinish() {
		ai.loon = true;
		// The car gets one frame of driving at 20 m/s before it is flagged finished, so the finish
		// is seen while it is still moving.
		Drive(new Vector3(0, 0, 20));
		Host.Step();
		ai.finished = true;
		Host.Step();
		Assert.Equal(-0.5f, ai.verticalInput);
		Assert.True(ai.waiting.activeSelf);
		Drive(Vector3.zero);
		Host.Step(2);
		Assert.Equal(0f, ai.engineTorque);
		Assert.Equal(0f, ai.frontLeftWheel.motorTorque);
	}

	[Fact]
	public void TrackerMovesTheTargetRoundTheWaypoints() {
		// These are waypoints at z = 20, 40 and 60, straight ahead of the car.
		Transform[] points = Enumerable.Range(0, 3).Select(i => { Transform t = Obj("wp" + i).transform; t.position = new Vector3(0, 0, 20 * (i + 1)); return t; }).ToArray();
		WaypointProgressTrackerBanger0712 tracker = car.AddComponent<WaypointProgressTrackerBanger0712>();
		tracker.waypoints = points;
		tracker.target = ai.target;
		Host.Step();
		Assert.Equal(20, ai.target.position.z);
		// At z = 15 the car is 5 m short of the first waypoint and the target moves on to 40. At
		// 38 and then 58 it moves to 60 and then wraps back to the first waypoint, 20.
		car.transform.position = new Vector3(0, 0, 15);
		Host.Step();
		Assert.Equal(40, ai.target.position.z);
		car.transform.position = new Vector3(0, 0, 38);
		Host.Step();
		car.transform.position = new Vector3(0, 0, 58);
		Host.Step();
		Assert.Equal(20, ai.target.position.z);
	}

	[Fact]
	public void DadsMessagesFollowHisSpeedAndDamage() {
		HowsDadDoing dad = Wired<HowsDadDoing>();
		dad.dad = car;
		Drive(new Vector3(0, 0, 20));
		Host.Step(3);
		Assert.Equal("He is doing good!", dad.dadmessage.text);
		Assert.Equal("He is healthy", dad.daddamage.text);

		Drive(Vector3.zero);
		Host.Step(70);
		Assert.Equal("HE NEEDS HELP!", dad.dadmessage.text);
		Drive(new Vector3(0, 0, 20));
		ai.carhealth = 700;
		Host.Step(3);
		Assert.Equal("He is doing good!", dad.dadmessage.text);
		Assert.Equal("Almost Wrecked!", dad.daddamage.text);
	}

	[Fact]
	public void StoppedCarIsPutBackOnTheNearestSafePoint() {
		GameObject stuck = Obj("stuck");
		stuck.AddComponent<Rigidbody>();
		stuck.AddComponent<AIcar>();
		ResetVehicle reset = stuck.AddComponent<ResetVehicle>();
		reset.safePoints = new[] { Obj("safe1").transform, Obj("safe2").transform };
		reset.safePoints[0].position = new Vector3(100, 0, 0);
		reset.safePoints[1].position = new Vector3(10, 0, 0);
		// The nearest safe point is (10, 0, 0), about 3.6 m away, against about 88 m for (100, 0,
		// 0).
		stuck.transform.position = new Vector3(12, 0, 3);
		// 300 frames standing still are not enough for a reset, but by 460 the car has been moved.
		// Putting it back afterwards shows that the wait starts again.
		Host.Step(300);
		Assert.Equal(new Vector3(12, 0, 3), stuck.transform.position);
		Host.Step(160);
		Assert.Equal(new Vector3(10, 0, 0), stuck.transform.position);
		stuck.transform.position = new Vector3(12, 0, 3);
		Host.Step(10);
		Assert.Equal(new Vector3(12, 0, 3), stuck.transform.position);
	}

	[Fact]
	public void SunkCarComesBackToTheSurface() {
		resetcarwhensunk sunk = On<resetcarwhensunk>("car");
		// y = -9 is left alone; y = -11 is below the limit and resets the car to y = 0, keeping x
		// and z.
		sunk.transform.position = new Vector3(5, -9, 5);
		Host.Step();
		Assert.Equal(-9, sunk.transform.position.y);
		sunk.transform.position = new Vector3(5, -11, 5);
		Host.Step();
		Assert.Equal(new Vector3(5, 0, 5), sunk.transform.position);
	}

	[Fact]
	public void RoofTriggerReleasesCarsOnTheirRoof() {
		ReleaseStuckCarsOnRoof release = On<ReleaseStuckCarsOnRoof>("RoofTrigger", r => r.fakeroof = Obj("fakeroof"));
		Host.Step();
		// Stay and Exit are delivered to the trigger, with the car as the other object.
		Host.Stay(release.gameObject, car);
		Assert.False(release.fakeroof.activeSelf);
		Host.Exit(release.gameObject, car);
		Assert.True(release.fakeroof.activeSelf);
	}

	[Fact]
	public void StabilizerPushesAgainstARoll() {
		car.AddComponent<Stabilizer>();
		Host.Step();
		// The torque sum is cleared after the first frame, so only the answer to the roll is
		// measured: a roll rate of +2 about z meets a negative torque.
		body.torque = Vector3.zero;
		body.angularVelocity = new Vector3(0, 0, 2);
		Host.Step();
		Assert.True(body.torque.z < 0);
	}

	[Fact]
	public void TyreFollowsItsWheelAndSmokesWhenSliding() {
		GameObject wheel = Obj("wheel", car);
		WheelCollider collider = wheel.AddComponent<WheelCollider>();
		ParticleSystem smoke = wheel.AddComponent<ParticleSystem>();
		collider.forwardFriction = new WheelFrictionCurve { extremumSlip = 0.4f };
		collider.sidewaysFriction = new WheelFrictionCurve { extremumSlip = 0.2f };
		collider.steerAngle = 10;
		// A sideways slip of 0.5 is over the sideways extremum of 0.2, which gives the full smoke
		// rate. The tyre sits at the hit point's y plus the radius, -0.3 + 0.5 = 0.2, in the car's
		// space.
		collider.groundHit = new WheelHit { point = new Vector3(0, -0.3f, 0), sidewaysSlip = 0.5f };
		TireToWheel tyre = On<TireToWheel>("tyre", t => t.wheelCollider = collider);
		tyre.transform.parent = car.transform;
		Host.Step();
		Assert.Equal(100f, smoke.emissionRate);
		Assert.True(smoke.enableEmission);
		Assert.Equal(0.2f, tyre.transform.localPosition.y, 3);

		// With no ground hit the wheel is in the air, so the smoke stops and the tyre sits lower
		// than its grounded 0.2, with 0.3 of suspension travel.
		collider.groundHit = null;
		collider.suspensionDistance = 0.3f;
		Host.Step();
		Assert.False(smoke.enableEmission);
		Assert.True(tyre.transform.localPosition.y < 0.2f);
	}

	[Fact]
	public void CrashSoundsOnlyForHardImpacts() {
		carcrashes crashes = Add<carcrashes>(car, c => c.audio2 = car.GetComponent<AudioSource>());
		GameObject wall = Obj("Wall", tag: "Wall");
		// A relative velocity of 1.5 is below the crash sound's threshold and 3 is above it.
		Host.Collide(car, wall, new Vector3(0, 0, 1.5f), Vector3.zero, Vector3.forward);
		Assert.Equal(0, crashes.audio2.plays);
		Host.Collide(car, wall, new Vector3(0, 0, 3), Vector3.zero, Vector3.forward);
		Assert.Equal(1, crashes.audio2.plays);
	}

	[Fact]
	public void LaneTriggerMovesTheWaypoint() {
		changelanes lanes = Wired<changelanes>();
		// A Player1 entering the trigger moves the lane waypoint onto green, and a Player2 moves
		// it onto red.
		lanes.green.position = new Vector3(-3, 0, 0);
		lanes.red.position = new Vector3(3, 0, 0);
		Host.Enter(lanes.gameObject, Obj("p1", tag: "Player1"));
		Host.Step();
		Assert.Equal(-3, lanes.waypoint.position.x);
		Host.Enter(lanes.gameObject, Obj("p2", tag: "Player2"));
		Host.Step();
		Assert.Equal(3, lanes.waypoint.position.x);
		Assert.False(lanes.touch1);
	}
}
