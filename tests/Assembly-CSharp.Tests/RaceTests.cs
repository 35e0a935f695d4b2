/*
 * These tests cover a race from the start line to the next scene. They check lap counting and
 * sector gating, player and AI lap timers, finishing positions and the points they write to
 * PlayerPrefs, and win streaks. They also check the results panel that ranks standings and loads
 * the next track, the post-race countdown and the scoreboard. Race builds the shared scene
 * (player, three AI cars, finish line with positions1) and steps once. Laps drives the cars across
 * the line in a set order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Laps and times, positions and points, results and the next race.</summary>
public class RaceTests : Scene {

	/// <summary>
	/// Filled by Race and reused by the helpers and asserts within one test.
	/// </summary>
	GameObject player, line;
	GameObject[] ai;
	positions1 positions;

	// The race scene's cars and finish line; the AI cars are 698, 6 and 499s.
	void Race(int championship, int laps = 2) {
		// The championship number chooses which points keys positions1 writes. Race(0) and
		// Race(323) each take their own scoring path.
		PlayerPrefs.SetInt("championshipnumber", championship);
		player = Obj("playerloon", tag: "Player");
		player.AddComponent<LapCounter>();
		player.AddComponent<CarController>();
		ai = new[] { "698", "6", "499s" }.Select(name => Obj(name, tag: "AICar")).ToArray();
		foreach (GameObject car in ai) {
			car.AddComponent<LapCounterAI>();
			// The AI controllers start disabled, so the cars move only when the test places them.
			car.AddComponent<AiCarControllerBangertest>().enabled = false;
		}
		line = Obj("PositionsAndTotalLaps", tag: "finishline");
		positions = Fill(line.AddComponent<positions1>());
		positions.player = player;
		positions.totallaps = laps;
		// togo3 starts equal to totallaps.
		positions.togo3 = laps;
		positions.loons = true;
		// One step lets the added components start before any car crosses the line.
		Host.Step();
	}

	// Each lap the cars cross the line in the given order.
	void Laps(int laps, params GameObject[] order) {
		// Steps after every crossing so each trigger is handled before the next car arrives.
		for (int lap = 0; lap < laps; lap++)
			foreach (GameObject car in order) { Host.Enter(car, line); Host.Step(); }
	}

	/// <summary>
	/// Reads ChampionshipPoints-&lt;championship&gt;-&lt;car name&gt;, for example
	/// ChampionshipPoints-1-698.
	/// </summary>
	int Points(GameObject car) { return PlayerPrefs.GetInt("ChampionshipPoints-" + PlayerPrefs.GetInt("championshipnumber") + "-" + car.name); }

	[Fact]
	public void LapCountersCountFinishLineCrossings() {
		Race(1, laps: 5);
		Laps(2, ai[0], player);
		Host.Enter(player, Obj("Sector1", tag: "Sector1"));
		// Two crossings each give lap 2. Entering Sector1 does not change the lap.
		Assert.Equal(2f, player.GetComponent<LapCounter>().lap);
		Assert.Equal(2f, ai[0].GetComponent<LapCounterAI>().lap);
	}

	[Fact]
	public void SectorsThenTheLineMakeALap() {
		GameObject finish = Obj("Finishline");
		Laps laps = finish.AddComponent<Laps>();
		Sector1 sector1 = On<Sector1>("Sector1", s => s.Finishline = finish);
		Sector2 sector2 = On<Sector2>("Sector2", s => s.Finishline = finish);
		GameObject car = Obj("car", tag: "car3"), other = Obj("p1", tag: "player1");
		Host.Step();
		// Crossing the line before any sector does not count. A car must pass Sector1 and Sector2
		// first.
		Host.Enter(car, finish);
		Assert.False(laps.car3finishline);
		Host.Enter(car, sector1.gameObject);
		Host.Enter(car, sector2.gameObject);
		Host.Enter(other, sector1.gameObject);
		Assert.True(laps.car3sector1 && laps.car3sector2 && laps.car5sector1);
		// The player1 car has only passed Sector1, so its finish is refused.
		Host.Enter(other, finish);
		Assert.False(laps.car5finishline);
		Host.Enter(car, finish);
		Assert.True(laps.car3finishline);
		// A counted finish clears both sector flags. Entering Sector1 again clears the finish
		// flag.
		Assert.False(laps.car3sector1 || laps.car3sector2);
		Host.Enter(car, sector1.gameObject);
		Assert.False(laps.car3finishline);
	}

	[Fact]
	public void PlayerLapTimesAreKeptCleanOrNot() {
		GameObject hud = Obj("Demo_UI"), tt = Obj("TT", Obj("HUD", hud));
		tt.AddComponent<Text>();
		Race(0, laps: 2);
		player.AddComponent<Rigidbody>();
		Add<releasecars>(player, r => { r.bangers = false; r.release = 1f; });
		timer clock = Fill(Add<timer>(player, t => t.selected = true));
		GameObject s1 = Obj("s1", tag: "Sector1"), s2 = Obj("s2", tag: "Sector2"), s3 = Obj("s3", tag: "Sector3");
		void Lap(int frames) {
			Host.Step(frames / 3); Host.Stay(player, s1);
			Host.Step(frames / 3); Host.Stay(player, s2);
			Host.Step(frames / 3); Host.Stay(player, s3);
			Host.Stay(player, line); Host.Step();
		}
		// The grid is past the line: lap 1 runs from the car's release at 1 s.
		Host.Step(50);
		Lap(1500);
		Assert.InRange(clock.lastlap, 29.9f, 30.1f);
		Assert.Equal(clock.lastlap, clock.cleantime);
		Assert.Equal(1, clock.lapsdone);
		// The 60-step wait (1.2 s) plus 1140 steps (22.8 s) makes a 24 s second lap. The wall hit
		// during it makes it not clean, so cleantime stays 30 s while the best time becomes 24 s.
		Host.Step(60);
		Host.Collide(player, Obj("wall", tag: "Wall"), new Vector3(0, 0, 5), Vector3.zero, Vector3.forward);
		Lap(1140);
		Assert.InRange(clock.notcleantime, 23.9f, 24.1f);
		Assert.InRange(clock.cleantime, 29.9f, 30.1f);
		Assert.Equal(clock.notcleantime, clock.bestTime);
		Assert.False(clock.timertt);
		string raceTime = tt.GetComponent<Text>().text;
		// The race time is frozen once the laps are done, so 100 more steps leave the text
		// unchanged.
		Assert.Matches(@"^0:5\d\.\d\d$", raceTime);
		Host.Step(100);
		Assert.Equal(raceTime, tt.GetComponent<Text>().text);
	}

	[Fact]
	public void AiLapTimesNeedTheCheckpoint() {
		GameObject car = Obj("ai");
		car.AddComponent<Rigidbody>();
		Add<releasecars>(car, r => { r.bangers = false; r.release = 1f; });
		timerai clock = Add<timerai>(car, t => t.selected = true);
		GameObject s2 = Obj("s2", tag: "Sector2"), finish = Obj("line", tag: "finishline");
		// Entering Sector2 after release and then 500 steps (10 s) makes a 10 s lap.
		Host.Step(51);
		Host.Stay(car, s2);
		Host.Step(500);
		Host.Stay(car, finish);
		Host.Step();
		Assert.InRange(clock.lastlap, 9.9f, 10.1f);
		Assert.Equal(clock.lastlap, clock.bestTime);
		// Crossing the line again without Sector2 leaves lastlap at the first lap's time.
		Host.Step(100);
		Host.Stay(car, finish);
		Host.Step();
		Assert.Equal(clock.bestTime, clock.lastlap);
	}

	[Fact]
	public void PositionsShowThePlayerAndScoreTheFinish() {
		Race(1);
		Laps(2, ai[0], player, ai[1], ai[2]);
		// The player crossed second each lap. Finishing order 1 to 4 scores 16, 15, 14 and 13, and
		// the player's 15 also goes to NewPoints and totalloonscore.
		Assert.Equal("2", positions.p1position.text);
		Assert.Equal("2", positions.p1positioneor.text);
		Assert.Equal(new[] { 16, 15, 14, 13 }, new[] { ai[0], player, ai[1], ai[2] }.Select(Points));
		Assert.Equal(15f, PlayerPrefs.GetFloat("NewPoints"));
		Assert.Equal(15f, PlayerPrefs.GetFloat("totalloonscore"));
		Assert.True(player.GetComponent<CarController>().finished);
		Assert.True(ai[2].GetComponent<AiCarControllerBangertest>().finished);
		Assert.Equal(1, PlayerPrefs.GetInt("streakloose"));
		Assert.Equal(0, PlayerPrefs.GetInt("winning"));
		// 60 steps later the career message and "Race Over" are shown.
		Host.Step(60);
		Assert.True(positions.careermessage.activeSelf);
		Assert.Equal("Race Over", positions.raceovermessage.text);
	}

	[Fact]
	public void AWinCountsTowardsStreaksAndWins() {
		// A win from a streak of 2 raises streakwin and its record to 3 and counts loonwin. It
		// also counts briwin, since race 4 of championship 8 is set before the finish.
		PlayerPrefs.SetFloat("level", 2);
		PlayerPrefs.SetInt("streakwin", 2);
		PlayerPrefs.SetInt("winning", 1);
		Race(8);
		PlayerPrefs.SetInt("racenumberloon8", 4);
		Laps(2, player, ai[0], ai[1], ai[2]);
		Assert.Equal(16, Points(player));
		Assert.Equal(3, PlayerPrefs.GetInt("streakwin"));
		Assert.Equal(3, PlayerPrefs.GetInt("streakwinrecord"));
		Assert.Equal(1, PlayerPrefs.GetInt("loonwin"));
		Assert.Equal(1, PlayerPrefs.GetInt("briwin"));
		Assert.True(positions.first);
	}

	[Fact]
	public void ChampionshipPointsAddUpExceptInTheFinal() {
		PlayerPrefs.SetInt("ChampionshipPoints-1-playerloon", 40);
		PlayerPrefs.SetInt("ChampionshipPoints-1-698", 44);
		Race(1);
		Laps(2, ai[0], player, ai[1], ai[2]);
		// Points add to the stored totals: the player goes from 40 + 15 to 55 and car 698 from 44
		// + 16 to 60.
		Assert.Equal(55, Points(player));
		Assert.Equal(60, Points(ai[0]));

		Host.Reset();
		PlayerPrefs.SetInt("ChampionshipPoints-7-playerloon", 40);
		PlayerPrefs.SetInt("final", 1);
		Race(7);
		// After 110 steps the final flag is taken into positions.final and cleared. The player's
		// earlier 40 is then replaced by the 15 from this race.
		Host.Step(110);
		Assert.True(positions.final);
		Assert.Equal(0, PlayerPrefs.GetInt("final"));
		Laps(2, ai[0], player, ai[1], ai[2]);
		Assert.Equal(15, Points(player));
	}

	[Fact]
	public void SingleRacesAndMayhemScoreTheirOwnWay() {
		PlayerPrefs.SetInt("ChampionshipPoints-0-playerloon", 40);
		Race(0);
		// In championship 0 the stored 40 is replaced by 15 and totalloonscore is not raised.
		Laps(2, ai[0], player, ai[1], ai[2]);
		Assert.Equal(15, Points(player));
		Assert.Equal(0f, PlayerPrefs.GetFloat("totalloonscore"));

		Host.Reset();
		PlayerPrefs.SetInt("ChampionshipPoints-323-playerloon", 40);
		Race(323);
		// In championship 323 second place gives 30 new points, added to 40 to make 70.
		Laps(2, ai[0], player, ai[1], ai[2]);
		Assert.Equal(70, Points(player));
		Assert.Equal(30f, PlayerPrefs.GetFloat("NewPoints"));
	}

	[Fact]
	public void BleepsAreOnUnlessSwitchedOff() {
		Race(1, laps: 3);
		Laps(3, ai[0], player, ai[1], ai[2]);
		Assert.Equal(1, positions.playbleep.plays);

		Host.Reset();
		// A bleeper value of 2 stops the bleep that plays once in a three-lap race.
		PlayerPrefs.SetFloat("bleeper", 2);
		Race(1, laps: 3);
		Laps(3, ai[0], player, ai[1], ai[2]);
		Assert.Equal(0, positions.playbleep.plays);
	}

	[Fact]
	public void WreckedPlayerShortensTheRace() {
		Race(1, laps: 10);
		CarController controller = player.GetComponent<CarController>();
		GameObject wall = Obj("wall", tag: "Wall");
		// Thirteen hits at speed 20 wreck the player. A 10-lap race is then expected to shrink to
		// 4 laps after the next crossing.
		for (int i = 0; i < 13; i++) Host.Collide(player, wall, new Vector3(0, 0, 20), Vector3.zero, Vector3.forward);
		Assert.True(controller.wrecked);
		Host.Step();
		Laps(1, ai[0], player);
		Assert.Equal(4f, positions.totallaps);
	}

	ChampionshipSchedulesSaloons Results(int championship, int racenumber) {
		// The panel starts inactive so that it reads the standings only when the test activates it
		// after the finish.
		PlayerPrefs.SetInt("racenumberloon" + championship, racenumber);
		GameObject panel = Obj("Results", active: false);
		ChampionshipSchedulesSaloons schedule = Fill(panel.AddComponent<ChampionshipSchedulesSaloons>());
		panel.AddComponent<ScoreManager>().loon = true;
		return schedule;
	}

	[Fact]
	public void ResultsRankTheStandingsAndCrownTheChampion() {
		PlayerPrefs.SetFloat("level", 0.7f);
		PlayerPrefs.SetInt("ChampionshipPoints-1-playerloon", 60);
		PlayerPrefs.SetInt("ChampionshipPoints-1-698", 55);
		Race(1);
		ChampionshipSchedulesSaloons schedule = Results(1, 6);
		Laps(2, player, ai[0], ai[1], ai[2]);
		schedule.gameObject.SetActive(true);
		Host.Step();
		// The player's 60 + 16 = 76 tops car 698's 55 + 14 = 69, and race 6 completes championship
		// 1. The 0.7 level is saved as Champ1 and one title is counted.
		Assert.Equal(76, PlayerPrefs.GetInt("ChampionshipPoints1temp"));
		Assert.Equal(1, PlayerPrefs.GetInt("ChampPos1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ChampionshipPosition-1-playerloon"));
		Assert.Equal(2, PlayerPrefs.GetInt("ChampionshipPosition-1-698"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("Champ1"), 3);
		Assert.Equal(1, PlayerPrefs.GetInt("titles"));
		Assert.Equal(1, PlayerPrefs.GetInt("midlandsp"));
		Assert.Equal("Midland Championship Completed", schedule.message.text);
		// Further steps must not count the title a second time.
		Host.Step(5);
		Assert.Equal(1, PlayerPrefs.GetInt("titles"));

		schedule.NextRace();
		Host.Step();
		Assert.Equal("SaloonsUnleashedMainMenu", Host.LoadedScene);
	}

	[Fact]
	public void NationalWinnerGetsTheTrophyAndGoesToTheWorldFinal() {
		Race(6);
		ChampionshipSchedulesSaloons schedule = Results(6, 12);
		Laps(2, player, ai[0], ai[1], ai[2]);
		schedule.gameObject.SetActive(true);
		Host.Step();
		// Winning race 12 of championship 6 shows the national trophy. NextRace sets final and
		// loads a loon scene.
		Assert.True(schedule.national.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("nationalchampion"));
		Assert.Equal("World Final Next!", schedule.message.text);
		schedule.NextRace();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("final"));
		Assert.StartsWith("loon", Host.LoadedScene);
	}

	[Theory]
	[InlineData(1, 1, "loonCov")]
	[InlineData(1, 4, "loonStoke")]
	[InlineData(2, 1, "loonLynn")]
	[InlineData(4, 3, "loonStDay")]
	[InlineData(9, 1, "SaloonsUnleashedMainMenu")]
	[InlineData(12, 2, "loonMildenhall")]
	public void NextRaceLoadsTheChampionshipsNextTrack(int championship, int racenumber, string scene) {
		PlayerPrefs.SetInt("championshipnumber", championship);
		Obj("playerloon", tag: "Player");
		ChampionshipSchedulesSaloons schedule = Results(championship, racenumber);
		schedule.gameObject.SetActive(true);
		Host.Step();
		schedule.NextRace();
		Host.Step();
		Assert.Equal(scene, Host.LoadedScene);
	}

	[Fact]
	public void SingleRaceResultsOfferRestart() {
		Race(0);
		// A single race offers restart instead of the next race.
		ChampionshipSchedulesSaloons schedule = Results(0, 0);
		schedule.gameObject.SetActive(true);
		Host.Step();
		Assert.True(schedule.restart.activeSelf);
		Assert.Equal("Race Over", schedule.message.text);
		Assert.False(schedule.nextrace.activeSelf);
	}

	[Fact]
	public void CountdownOffersTheNextRaceAndClearsTheView() {
		Race(1);
		countdown count = Fill(line.AddComponent<countdown>());
		count.player = player;
		// timeafterfinish 2 is shown as "2" until the player finishes. 100 steps (2 s) later the
		// next-race button appears and the controls are hidden, and after another 150 steps the
		// camera, HUD and pause go too.
		count.timeafterfinish = 2;
		foreach (GameObject go in new[] { count.camera, count.pause, count.hud, count.controls, count.cdobj }) go.SetActive(true);
		Host.Step();
		Assert.Equal("2", count.waitingtext.text);
		player.GetComponent<CarController>().finished = true;
		Host.Step(100);
		Assert.True(count.nextrace.activeSelf);
		Assert.Equal("", count.waitingtext.text);
		Assert.False(count.controls.activeSelf);
		Assert.True(count.camera.activeSelf);
		Host.Step(150);
		Assert.False(count.camera.activeSelf || count.hud.activeSelf || count.pause.activeSelf);
	}

	[Fact]
	public void ScoreboardAndStandingsNameTheDrivers() {
		ScoreManager scores = On<ScoreManager>("Scores", s => s.driver = true);
		// Driver 1's 30 ranks above the player's 20, so the player is second. Changing the score
		// by 25 moves the player to first.
		scores.car1championshipscore = 30;
		scores.playerchampionshipscore = 20;
		Scoreboard board = On<Scoreboard>("Board", b => { b.Names = new[] { On<Text>("n1"), On<Text>("n2") }; });
		Host.Step();
		Assert.Equal("Driver 1", board.Names[0].text);
		Assert.Equal(2, scores.GetPlayerPosition("Race Driver", "kills"));
		Assert.Equal("Driver 1", scores.GetPlayerNames("kills")[0]);
		Assert.False(scores.hasWonChampionship());
		scores.ChangeScore("Race Driver", "kills", 25);
		Assert.Equal(1, scores.GetPlayerPosition("Race Driver", "kills"));
	}
}
