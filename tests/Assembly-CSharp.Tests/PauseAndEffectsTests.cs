/*
 * Covers the in-race pause menus and a set of small scene behaviours, each built on fresh objects.
 * They are driven by Host.Step, fake touches, held keys or direct method calls. Several tests use
 * the number of steps as a clock, checking state just before and just after a component's time
 * runs out. Chase builds a tagged player car at z 10 with a chase camera following it, which the
 * pause tests use to see whether the camera keeps following while paused.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pause, touch driving and the scene effects.</summary>
public class PauseAndEffectsTests : Scene {

	// The chase camera following the player's car.
	static VehicleCameraFollow Chase() {
		GameObject car = Obj("playerloon", tag: "Player");
		car.transform.position = new Vector3(0, 0, 10);
		return On<VehicleCameraFollow>("chase", c => c.car = car.transform);
	}

	[Fact]
	public void PauseStopsTheRaceAndResumesIt() {
		// Championship 3 in mode 1 makes the first step set Penalty to 1. The chase camera settles
		// 6 behind and 2.5 above the car at z 10.
		PlayerPrefs.SetInt("championshipnumber", 3);
		PlayerPrefs.SetInt("mode", 1);
		VehicleCameraFollow chase = Chase();
		PauseMenu pause = Wired<PauseMenu>();
		pause.chase = chase.gameObject;
		pause.posrace.SetActive(true);
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Penalty"));
		Assert.Equal(new Vector3(0, 2.5f, 4), chase.transform.position);

		// The first Pause call stops time and sound and shows the retire and table panels. Moving
		// the car to z 30 while paused leaves the camera at z 4. The second Pause resumes, and one
		// step brings the camera to 30 - 6 = 24.
		pause.Pause();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(pause.retire.activeSelf && pause.champtable.activeSelf);
		Assert.False(pause.MainMenu.activeSelf || pause.posrace.activeSelf);
		chase.car.position = new Vector3(0, 0, 30);
		Host.Step();
		Assert.Equal(4, chase.transform.position.z);

		pause.Pause();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(pause.posrace.activeSelf);
		Assert.False(pause.retire.activeSelf);
		Host.Step();
		Assert.Equal(24, chase.transform.position.z);
	}

	[Fact]
	public void RestartCountsAndReloadsAndMainMenuClearsThePenalty() {
		// SceneBuilder builds nothing, so after Restart reloads loonStoke no PauseMenu remains.
		// restart is counted to 1 and timeScale is back at 1.
		Host.Load("loonStoke");
		Host.SceneBuilder = name => { };
		PauseMenu pause = Wired<PauseMenu>();
		pause.chase = Chase().gameObject;
		Host.Step();
		pause.Pause();
		pause.Restart();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("restart"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("loonStoke", Host.LoadedScene);
		Assert.Null(GameObject.Find("PauseMenu"));

		PlayerPrefs.SetInt("Penalty", 1);
		pause = Wired<PauseMenu>();
		// With free set, MainMenubt clears Penalty, stores 160 as positionKey and loads the main
		// menu scene.
		pause.free = true;
		Host.Step();
		pause.MainMenubt();
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("Penalty"));
		Assert.Equal(160f, PlayerPrefs.GetFloat("positionKey"));
		Assert.Equal("SaloonsUnleashedMainMenu", Host.LoadedScene);
	}

	[Fact]
	public void SingleRacePauseOffersRestartAndTheNextRaceKey() {
		// Outside a championship, Penalty stays 0 and pause offers the main menu and restart.
		// Holding "n" while paused shows the next-race button.
		PauseMenu pause = Wired<PauseMenu>();
		pause.chase = Chase().gameObject;
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("Penalty"));
		pause.Pause();
		Assert.True(pause.MainMenu.activeSelf && pause.restart.activeSelf);
		Host.KeysHeld.Add("n");
		Host.Step();
		Assert.True(pause.nextrace.activeSelf);
	}

	[Fact]
	public void AdvertPauseStartsMutedAndToggles() {
		// The advert pause starts with sound off and the logo showing, and 30 steps later sound is
		// on and the logo hidden. Its Pause slows time to 0.01 instead of 0, shows the advert,
		// hides the HUD and marks the chase camera paused. A second call undoes all of these.
		PauseAdvert pause = Wired<PauseAdvert>();
		VehicleCameraFollow chase = Chase();
		pause.chase = chase.gameObject;
		foreach (GameObject go in new[] { pause.logo, pause.hud, pause.skill, pause.controls }) go.SetActive(true);
		Host.Step();
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(pause.logo.activeSelf);
		Host.Step(30);
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(pause.logo.activeSelf);

		pause.Pause();
		Assert.Equal(0.01f, Time.timeScale);
		Assert.True(pause.Advert.activeSelf);
		Assert.False(pause.hud.activeSelf);
		Assert.True(chase.paused);
		pause.Pause();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.Advert.activeSelf);
		Assert.False(chase.paused);
	}

	[Fact]
	public void TouchButtonsDriveTheCar() {
		GameObject car = Obj("car");
		CarControllerBasic controller = Fill(car.AddComponent<CarControllerBasic>());
		// box starts inactive and shows only while a steer method is in effect.
		inputbutton buttons = On<inputbutton>("Buttons", b => { b.car = car; b.box = Obj("box", active: false); });
		Host.Step();
		// SteerRight and Acelerate give 20 degrees on the front wheels and 3000 torque. SteerLeft
		// gives -20, and noAcelerate gives a negative torque of -1200. NoSteer centres the wheels
		// and hides box.
		buttons.SteerRight();
		buttons.Acelerate();
		Host.Step();
		Assert.True(buttons.box.activeSelf);
		Assert.Equal(20f, controller.frontLeftWheel.steerAngle);
		Assert.Equal(3000f, controller.rearRightWheel.motorTorque);
		buttons.SteerLeft();
		buttons.noAcelerate();
		Host.Step();
		Assert.Equal(-20f, controller.frontRightWheel.steerAngle);
		Assert.Equal(-1200f, controller.frontLeftWheel.motorTorque);
		buttons.NoSteer();
		Host.Step();
		Assert.False(buttons.box.activeSelf);
		Assert.Equal(0f, controller.frontLeftWheel.steerAngle);
	}

	[Fact]
	public void RestartButtonsReloadTheScene() {
		int builds = 0;
		// Each scene build is counted and adds a restart component. Load gives the first build,
		// its Restart the second and inputbutton's restart the third.
		Host.SceneBuilder = name => { builds++; On<restart>("Restart"); };
		Host.Load("loonLynn");
		Object.FindObjectOfType<restart>().Restart();
		Host.Step();
		Assert.Equal(2, builds);
		Assert.Equal("loonLynn", Host.LoadedScene);

		inputbutton buttons = On<inputbutton>("Buttons", b => b.car = Obj("car"));
		buttons.car.AddComponent<CarControllerBasic>();
		buttons.restart();
		Host.Step();
		Assert.Equal(3, builds);
	}

	[Fact]
	public void FlashingButtonsBlinkOverTime() {
		// With nationalp set, both buttons blink. The checks at 25, 75, 125, 165 and 225 total
		// steps show the two on different cycles, and FlashButton2 sets test by the end. After
		// Reset without nationalp, the button is still off at 75 steps.
		PlayerPrefs.SetInt("nationalp", 1);
		FlashButton flash = On<FlashButton>("Flash", f => f.button = Obj("newseason"));
		FlashButton2 flash2 = Wired<FlashButton2>();
		Host.Step(25);
		Assert.False(flash.button.activeSelf);
		Assert.False(flash2.button.activeSelf);
		Host.Step(50);
		Assert.True(flash.button.activeSelf);
		Assert.False(flash2.button.activeSelf);
		Host.Step(50);
		Assert.True(flash2.button.activeSelf);
		Host.Step(40);
		Assert.False(flash.button.activeSelf);
		Assert.True(flash2.button.activeSelf);
		Host.Step(60);
		Assert.False(flash2.button.activeSelf);
		Assert.True(flash2.test);

		Host.Reset();
		flash = On<FlashButton>("Flash", f => f.button = Obj("newseason"));
		Host.Step(75);
		Assert.False(flash.button.activeSelf);
	}

	[Fact]
	public void DeactivateHidesItsObjectAfterItsTime() {
		// With secs 2, the object is still active after 90 steps and inactive after 110, so the
		// delay ends between the two checks.
		Deactivate hide = On<Deactivate>("Deactivate", d => { d.objectToDeActivate = Obj("intro"); d.secs = 2; });
		Host.Step(90);
		Assert.True(hide.objectToDeActivate.activeSelf);
		Host.Step(20);
		Assert.False(hide.objectToDeActivate.activeSelf);
	}

	[Fact]
	public void IntroCameraSweepsThenSettles() {
		GameObject cam = Obj("Camera");
		Camera camera = cam.AddComponent<Camera>();
		// After 50 steps the camera is partway round its sweep, near y 1 and x -1 and facing
		// roughly along -x. After 260 it has stopped at camposition (3, 4, 5) with field of view
		// 55.
		MovesCameraAtStart sweep = Add<MovesCameraAtStart>(cam, m => m.camposition = Obj("CamPosition").transform);
		sweep.camposition.position = new Vector3(3, 4, 5);
		Host.Step(50);
		Assert.Equal(1f, cam.transform.position.y, 2);
		Assert.Equal(-1f, cam.transform.position.x, 1);
		Assert.True(Vector3.Dot(cam.transform.forward, new Vector3(-1, 0, 0)) > 0.2f);
		Host.Step(210);
		Assert.True(sweep.stop);
		Assert.Equal(new Vector3(3, 4, 5), cam.transform.position);
		Assert.Equal(55f, camera.fieldOfView);
	}

	[Fact]
	public void SpinningCubeTurnsAtItsSpeed() {
		// A turn speed of -90 over 50 steps turns the cube a quarter turn, so its forward points
		// along -x.
		spincube cube = On<spincube>("Cube", c => c.turnSpeed = -90);
		Host.Step(50);
		Assert.Equal(-1f, cube.transform.forward.x, 3);
	}

	[Fact]
	public void SelfDestructRemovesItsObject() {
		// With a time of 0.5, the object is still present after 20 steps and gone by 30. The
		// component reference then compares equal to null, as destroyed Unity objects do.
		SelfDestruct bang = On<SelfDestruct>("Explosion", s => s.selfDestructTime = 0.5f);
		Host.Step(20);
		Assert.NotNull(GameObject.Find("Explosion"));
		Host.Step(10);
		Assert.Null(GameObject.Find("Explosion"));
		Assert.True(bang == null);
	}

	[Fact]
	public void ReverseNormalsTurnsTheMeshInsideOut() {
		// Two normals and two submeshes let the test see every normal negated and the first two
		// indices of each triangle swapped in both submeshes, so 0,1,2 becomes 1,0,2.
		GameObject dome = Obj("Dome");
		Mesh mesh = dome.AddComponent<MeshFilter>().mesh;
		mesh.normals = new[] { Vector3.up, Vector3.forward };
		mesh.subMeshCount = 2;
		mesh.SetTriangles(new[] { 0, 1, 2, 3, 4, 5 }, 0);
		mesh.SetTriangles(new[] { 6, 7, 8 }, 1);
		dome.AddComponent<ReverseNormals>();
		Host.Step();
		Assert.Equal(-1f, mesh.normals[0].y);
		Assert.Equal(new[] { 1, 0, 2, 4, 3, 5 }, mesh.GetTriangles(0));
		Assert.Equal(new[] { 7, 6, 8 }, mesh.GetTriangles(1));
	}

	[Fact]
	public void BallIsPutBackWhenItStopsAndJumpsShowBySpeed() {
		// The ball starts far away at x 50. It is not moved within 200 steps, while jump1 shows,
		// but within 60 more it is put back between position and position2. A speed of 15 then
		// shows partypooper1 and hides jump2.
		Moveballback back = Wired<Moveballback>();
		Rigidbody body = back.gameObject.AddComponent<Rigidbody>();
		back.ball = back.gameObject;
		back.position.position = new Vector3(1, 0, 0);
		back.position2.position = new Vector3(2, 0, 0);
		back.transform.position = new Vector3(50, 0, 0);
		Host.Step(200);
		Assert.Equal(50, back.transform.position.x);
		Assert.True(back.jump1.activeSelf);
		Host.Step(60);
		Assert.InRange(back.transform.position.x, 1, 2);
		body.velocity = new Vector3(15, 0, 0);
		Host.Step();
		Assert.True(back.partypooper1.activeSelf);
		Assert.False(back.jump2.activeSelf);
	}

	[Fact]
	public void ShipFiresOnTouchAndReloadsAnEmptyClip() {
		// The shoot button covers x 0 to 100, so taps at 50 fire and a tap at 500 misses.
		GUITexture shoot = On<GUITexture>("GUIShoot4");
		shoot.pixelInset = new Rect(0, 0, 100, 100);
		GameObject bullet = Obj("Bullet");
		bullet.AddComponent<Rigidbody>();
		MobileShip4 ship = Fill(On<MobileShip4>("Ship", s => { s.bullet = bullet; s.reloadbool = true; }));
		Touch Tap(float x) => new Touch { phase = TouchPhase.Began, position = new Vector2(x, 50) };
		Host.Step(10);
		// Three taps, ten steps apart, empty a three-round clip. They give three bullet clones
		// with forward force 1000, none left and the empty image shown.
		for (int i = 0; i < 3; i++) {
			Host.Touches = new[] { Tap(50) };
			Host.Step();
			Host.Touches = new Touch[0];
			Host.Step(10);
		}
		GameObject[] fired = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "Bullet(Clone)").ToArray();
		Assert.Equal(3, fired.Length);
		Assert.Equal(1000f, fired[0].GetComponent<Rigidbody>().force.z);
		Assert.Equal(0f, ship.bulletsleft);
		Assert.True(ship.nobullets.enabled);

		// A tap with an empty clip fires nothing. 260 steps later the clip holds 3 again and the
		// empty image is hidden.
		Host.Touches = new[] { Tap(50) };
		Host.Step();
		Assert.Equal(0f, ship.bulletsleft);
		Host.Touches = new Touch[0];
		Host.Step(260);
		Assert.Equal(3f, ship.bulletsleft);
		Assert.False(ship.nobullets.enabled);
		Host.Touches = new[] { Tap(500) };
		Host.Step(10);
		Assert.Equal(3f, ship.bulletsleft);
		Host.Touches = new[] { Tap(50) };
		// The final tap gets a single step with 0.01 as its second argument and fires one round.
		Host.Step(1, 0.01f);
		Assert.Equal(2f, ship.bulletsleft);
	}

	[Fact]
	public void SteeringFixAndHowRandom() {
		steeringfix fix = Wired<steeringfix>();
		// The car collection takes the 90 degree turn of its target, so its forward ends along +x.
		// HowRandom with testnumber 5 leaves one within 10 to 100.
		fix.carcollectionposition.rotation = Quaternion.Euler(0, 90, 0);
		HowRandom random = On<HowRandom>("Random", r => r.testnumber = 5);
		Host.Step(500);
		Assert.Equal(1f, fix.carcollection.forward.x, 3);
		Assert.InRange(random.one, 10, 100);
	}
}
