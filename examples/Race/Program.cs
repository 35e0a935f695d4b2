// Plays the engine's part for one championship race: builds each scene's objects in code as the
// scene would hold them, steps frames through the stand-in's loop and, standing in for physics,
// moves the cars and says when they cross the finish line. Every number printed comes from the
// game's scripts.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// Console.Out is kept before it is swapped for TextWriter.Null, so Say still writes to the real
// console while anything else sent through Console is dropped.
TextWriter output = Console.Out;
Console.SetOut(TextWriter.Null); // the scripts' own debug log
void Say(string line) => output.WriteLine(line);

// These are shared between the scene builders and the scripted sequence below: menu is set by
// BuildMenu and the rest by BuildRace. Each stays null or empty until its scene has been built.
MainMenuSaloonsUnleashed menu = null;
GameObject player = null, finishLine = null, results = null;
List<GameObject> aiCars = new List<GameObject>();

// The tag and parent are set before SetActive. SetActive(true) on a new object does nothing, since
// objects start active, so only objects made with active false go through the host's deactivation.
GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
	GameObject go = new GameObject(name) { tag = tag };
	if (parent != null) go.transform.parent = parent.transform;
	go.SetActive(active);
	return go;
}
Text Label(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

void BuildMenu() {
	GameObject canvas = Make("Canvas");
	menu = Make("MainMenu").AddComponent<MainMenuSaloonsUnleashed>();
	// Every panel except MainMenuPanel is made inactive.
	GameObject Panel(string name, bool active = false) => Make(name, canvas, active: active);
	menu.gamecompletedeasy = Panel("GameCompletedEasy"); menu.gamecompletedmedium = Panel("GameCompletedMedium");
	menu.gamecompletedhard = Panel("GameCompletedHard"); menu.gamecompletedbutton = Panel("GameCompletedButton");
	menu.mainmenu = Panel("MainMenuPanel", true); menu.store = Panel("Store"); menu.options = Panel("Options");
	menu.championshipsscreen = Panel("Championships"); menu.startchampionship = Panel("StartChampionship");
	menu.startnewchampionship = Panel("StartNew"); menu.continuechamp = Panel("Continue");
	menu.graphicsWarning = Panel("GraphicsWarning"); menu.singleraceopt = Panel("SingleRaces");
	menu.hidecarslogo = Make("CarsLogo").transform; menu.bottom = Make("Bottom").transform; menu.top = Make("Top").transform;
}

void BuildRace() {
	// The builder runs for every scene whose name starts with loon, so the list is emptied first;
	// otherwise a later race would also drive and report the previous race's cars.
	aiCars.Clear();
	Text skill = Label("SkillText");
	GameObject waiting = Make("Waiting", active: false);

	player = Make("playerloon", tag: "Player");
	player.AddComponent<Rigidbody>();
	player.AddComponent<LapCounter>();
	player.AddComponent<CarController>();
	releasecars playerRelease = player.AddComponent<releasecars>();
	playerRelease.bangers = false;
	playerRelease.release = 5f;
	Make("AIBigHitAudio", player).AddComponent<AudioSource>();

	// Waypoints round an oval, 100 by 60.
	Transform[] waypoints = new Transform[8];
	// Waypoint i sits at i × 45° round the oval: i = 0 gives (0, 0, 30), i = 2 gives (50, 0, 0), i
	// = 4 gives (0, 0, -30) and i = 6 gives (-50, 0, 0).
	for (int i = 0; i < waypoints.Length; i++) {
		double a = i * Math.PI / 4;
		waypoints[i] = Make("Waypoint" + i).transform;
		waypoints[i].position = new Vector3((float)(50 * Math.Sin(a)), 0, (float)(30 * Math.Cos(a)));
	}

	string[] names = { "698", "6", "499s" };
	for (int n = 0; n < names.Length; n++) {
		GameObject car = Make(names[n], tag: "AICar");
		// The grid spaces the cars 4 m apart in x at z = -30, beside waypoint 4; Euler(0, 90, 0)
		// turns their forward from +z to +x.
		car.transform.position = new Vector3(-4 + 4 * n, 0, -30);
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<AudioController>();
		car.AddComponent<LapCounterAI>();
		Transform target = Make(names[n] + " target").transform;
		WaypointProgressTrackerBanger0712 tracker = car.AddComponent<WaypointProgressTrackerBanger0712>();
		tracker.waypoints = waypoints;
		tracker.target = target;
		tracker.currentWaypoint = 6;
		AiCarControllerBangertest ai = car.AddComponent<AiCarControllerBangertest>();
		ai.loon = true;
		ai.Navigate = true;
		ai.originalpower = 600f;
		ai.skill = skill;
		ai.waiting = waiting;
		ai.target = target;
		ai.centerOfMassTransform = Make("CoM", car).transform;
		// The local function captures the car of this pass, so each car gets its own four wheel
		// children.
		WheelCollider Wheel(string name) => Make(name, car).AddComponent<WheelCollider>();
		ai.frontLeftWheel = Wheel("FL"); ai.frontRightWheel = Wheel("FR"); ai.rearLeftWheel = Wheel("RL"); ai.rearRightWheel = Wheel("RR");
		releasecars release = car.AddComponent<releasecars>();
		// The three AI cars get release times of 5, 6 and 7, against 5 for the player.
		release.release = 5f + n;
		aiCars.Add(car);
	}

	finishLine = Make("PositionsAndTotalLaps", tag: "finishline");
	positions1 positions = finishLine.AddComponent<positions1>();
	positions.p1position = Label("Position"); positions.p1positioneor = Label("EndOfRacePosition");
	positions.raceovermessage = Label("RaceOver");
	positions.totallaps = 3; positions.togo3 = 2; positions.loons = true;
	positions.player = player;
	// car1 to car3 follow the list order, so car1 is 698, car2 is 6 and car3 is 499s.
	positions.car1 = aiCars[0]; positions.car2 = aiCars[1]; positions.car3 = aiCars[2];
	positions.playbleep = Make("Bleep").AddComponent<AudioSource>();
	positions.playbleep2nd = Make("Bleep2nd").AddComponent<AudioSource>();
	positions.careermessage = Make("CareerMessage", active: false);

	RaceNumberSaloons raceNumber = Make("RaceNumber").AddComponent<RaceNumberSaloons>();
	raceNumber.loon = true;
	raceNumber.championshipraces = Label("ChampionshipRaces");

	startprocedure start = Make("StartProcedure").AddComponent<startprocedure>();
	start.timescreen = Label("CountdownText");
	start.bleep = Make("StartBleep", active: false);

	countdown finish = Make("Countdown").AddComponent<countdown>();
	finish.timeafterfinish = 600f; finish.timeafterplayerfinish = 5f;
	finish.waitingtext = Label("WaitingText"); finish.waitingmsg = Label("WaitingMessage");
	finish.cdobj = Make("CountdownObject"); finish.pause = Make("PauseButton"); finish.camera = Make("RaceCamera");
	finish.hud = Make("HUD"); finish.controls = Make("Controls"); finish.player = player;

	// The results panel starts hidden; the next-race button shows it.
	results = Make("Results", active: false);
	finish.nextrace = results;
	ChampionshipSchedulesSaloons schedule = results.AddComponent<ChampionshipSchedulesSaloons>();
	schedule.message = Label("Message", results); schedule.messageblk = Label("MessageShadow", results);
	schedule.continuemessage = Label("ContinueMessage", results);
	// Each name must match a public field of ChampionshipSchedulesSaloons: GetField returns null
	// for a name it can't find, and SetValue then throws a NullReferenceException. The new objects
	// are children of the inactive results panel, so they stay inactive in the hierarchy until it
	// is shown.
	foreach (string part in new[] { "positionbox", "mainmenu", "championshiptable", "nextrace", "restart", "damage", "title", "race", "of", "total", "gold", "british", "orc", "irish", "scottish", "national" })
		typeof(ChampionshipSchedulesSaloons).GetField(part).SetValue(schedule, Make(part, results));
	results.AddComponent<ScoreManager>().loon = true;
}

// Called with the name of each scene the host loads. The menu is matched by its exact name, any
// scene whose name starts with loon is built as a race, and any other scene is only reported.
Host.SceneBuilder = scene => {
	Say("Scene loaded: " + scene);
	if (scene == "SaloonsUnleashedMainMenu") BuildMenu();
	else if (scene.StartsWith("loon")) BuildRace();
};

// Standing in for physics: each car moves on at 20 m/s, turning by its front wheels' steer angle.
void Drive() {
	foreach (GameObject car in aiCars) {
		AiCarControllerBangertest ai = car.GetComponent<AiCarControllerBangertest>();
		Rigidbody body = car.GetComponent<Rigidbody>();
		// A car with its x position frozen is still held on the grid and is not moved; the grid
		// hold sets both x and z, but only x is tested here.
		if ((body.constraints & RigidbodyConstraints.FreezePositionX) != 0) continue;
		// The car turns about its own up axis by steer angle times frame time: a 20° steer over a
		// 0.02 s frame turns it 0.4°.
		car.transform.Rotate(Vector3.up, ai.frontLeftWheel.steerAngle * Time.deltaTime);
		// The velocity is written to the body as well as used for the move, so scripts reading the
		// Rigidbody see the car's speed; at 0.02 s a frame the car moves 0.4 m.
		body.velocity = car.transform.forward * 20f;
		car.transform.position = car.transform.position + body.velocity * Time.deltaTime;
	}
}

void Frames(float seconds) {
	// Each Step is counted as 0.02 s, so Frames(0.5f) runs about 25 frames, and in each one the
	// cars are driven after the scripts have run.
	for (float t = 0; t < seconds; t += 0.02f) { Host.Step(); Drive(); }
}

// Loading the menu scene runs BuildMenu, which sets menu before the button handlers below are
// called on it.
Host.Load("SaloonsUnleashedMainMenu");
Host.Step(2);
Say("Pressed: Midland championship, Start New");
menu.loadmidland();
Host.Step(2);
// The race code below needs BuildRace to have run by the end of the next Step; otherwise aiCars is
// empty and GameObject.Find returns null for CountdownText.
menu.startchamp();
Host.Step();

// The grid is held until each car's release time.
foreach (GameObject car in aiCars) car.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
Text countdownText = GameObject.Find("CountdownText").GetComponent<Text>();
string shown = null;
// The countdown is printed only when its text changes and is not empty, so each value appears
// once, with the level time at which it first showed.
for (int frame = 0; frame < 600; frame++) {
	Host.Step(); Drive();
	if (countdownText.text != shown) {
		shown = countdownText.text;
		if (shown != "") Say($"Countdown at {Time.timeSinceLevelLoad:F1}s: {shown}");
	}
	// frame % 150 == 149 holds on frames 149, 299, 449 and 599, which gives four reports for each
	// AI car.
	if (frame % 150 == 149)
		foreach (GameObject car in aiCars) {
			AiCarControllerBangertest ai = car.GetComponent<AiCarControllerBangertest>();
			Say($"  AI {car.name}: steer angle {ai.frontLeftWheel.steerAngle:F1}, motor torque {ai.frontLeftWheel.motorTorque:F0}");
		}
}

// Each lap the cars cross the line in this order: the player second.
GameObject[] order = { aiCars[0], player, aiCars[1], aiCars[2] };
Text position = GameObject.Find("Position").GetComponent<Text>();
for (int lap = 1; lap <= 3; lap++) {
	// Each crossing is followed by half a second of frames before the next car's.
	foreach (GameObject car in order) { Host.Enter(car, finishLine); Frames(0.5f); }
	Say($"Lap {lap}: position shown to the player: {position.text}");
}

Say("Finishing order: " + string.Join(", ", finishLine.GetComponent<positions1>().carHasFinished.ConvertAll(c => c.name)));
// The sequence shows the results panel itself, and one second of frames lets the panel's scripts
// run before the saved points are read.
results.SetActive(true);
Frames(1f);
foreach (GameObject car in order)
	Say($"  {car.name}: {PlayerPrefs.GetInt("ChampionshipPoints-1-" + car.name)} championship points");
Say($"Player's championship position: {PlayerPrefs.GetInt("ChampionshipPosition-1-playerloon")}");

Say("Pressed: Next Race");
// The button's handler is called directly, and one frame follows.
results.GetComponent<ChampionshipSchedulesSaloons>().NextRace();
Host.Step();
