/*
 * These tests cover what happens before a race begins. They check the race counters kept in
 * PlayerPrefs, the championship pop-ups, the lighting and the panels that depend on the race
 * number, the grid builders and the grade markers, the start countdown, the car release and the
 * penalty. Each test writes the PlayerPrefs keys the component reads and adds it through the Scene
 * helpers. It then steps the host and asserts on PlayerPrefs or on scene objects. Host.Reset
 * separates the cases inside one test, so each case writes its own prefs again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Race setup, the grid and the start.</summary>
public class RaceSetupTests : Scene {

	/// <summary>
	/// Points the championship at number and stores its race count under "racenumberloon" plus the
	/// number, so Championship(12, 4) writes racenumberloon12 = 4.
	/// </summary>
	static void Championship(int number, int racenumber) {
		PlayerPrefs.SetInt("championshipnumber", number);
		PlayerPrefs.SetInt("racenumberloon" + number, racenumber);
	}

	[Fact]
	public void RaceCounterStartsANewChampionshipAtOneAndCountsOn() {
		// With startnew set, the stored count of 7 is expected to drop back to 1. The startnew
		// flag is cleared and the career count and the on-screen text start at 1.
		PlayerPrefs.SetInt("championshipnumber", 2);
		PlayerPrefs.SetInt("racenumberloon2", 7);
		PlayerPrefs.SetInt("startnew", 1);
		RaceNumberSaloons counter = Wired<RaceNumberSaloons>();
		counter.loon = true;
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("racenumberloon2"));
		Assert.Equal(0, PlayerPrefs.GetInt("startnew"));
		Assert.Equal(1, PlayerPrefs.GetInt("racenumberlooncareer"));
		Assert.Equal("1", counter.championshipraces.text);

		// Without startnew the counter goes on from the stored value, 5 to 6, and marks
		// championship 1 in Champquit1.
		Host.Reset();
		Championship(1, 5);
		counter = Wired<RaceNumberSaloons>();
		counter.loon = true;
		Host.Step();
		Assert.Equal(6, PlayerPrefs.GetInt("racenumberloon1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Champquit1"));
	}

	[Fact]
	public void NzRaceCounterCountsItsOwnSeries() {
		PlayerPrefs.SetInt("championshipnumber", 8);
		PlayerPrefs.SetInt("racenumberNZ8", 3);
		RaceNumberCounter counter = Wired<RaceNumberCounter>();
		counter.NZ = true;
		Host.Step();
		Assert.Equal(4, PlayerPrefs.GetInt("racenumberNZ8"));
		Assert.Equal(1, PlayerPrefs.GetInt("racenumberNZcareer"));
		Assert.Equal(1, PlayerPrefs.GetInt("Champquit8"));

		// Championships 4 and 2 are expected to write neither casing of the NZ career key, so the
		// counter's career count applies only to some championship numbers.
		foreach ((int championship, string career) in new[] { (4, "racenumberNZcareer"), (2, "racenumbernzcareer") }) {
			Host.Reset();
			PlayerPrefs.SetInt("championshipnumber", championship);
			Wired<RaceNumberCounter>();
			Host.Step();
			Assert.False(PlayerPrefs.HasKey(career));
		}
	}

	[Fact]
	public void CheckRaceNumberFinishesAChampionshipPastItsLastRace() {
		// Race 4 of championship 12 leaves shalestarted alone. Once the count reaches 5 the
		// championship is closed and shalep is set.
		Championship(12, 4);
		PlayerPrefs.SetInt("shalestarted", 1);
		Wired<CheckRaceNumber>();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("shalestarted"));
		PlayerPrefs.SetInt("racenumberloon12", 5);
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("shalestarted"));
		Assert.Equal(1, PlayerPrefs.GetInt("shalep"));
	}

	[Fact]
	public void FinalNameShowsForThreeSeconds() {
		Championship(8, 4);
		ChampionshipNamePopUp popup = Wired<ChampionshipNamePopUp>();
		// The 10 and 150 steps add up to 160 frames. The message must be cleared and running false
		// once that span passes the three seconds.
		Host.Step(10);
		Assert.Equal("British Championship Final", popup.message.text);
		Host.Step(150);
		Assert.Equal("", popup.message.text);
		Assert.False(popup.running);
	}

	/// <summary>
	/// Each row gives a championship and a race number, and exactly one of the three light children
	/// is expected to stay active.
	/// </summary>
	[Theory]
	[InlineData(3, 1, "Day")]
	[InlineData(12, 2, "LowSun")]
	[InlineData(9, 1, "Night")]
	[InlineData(7, 2, "LowSun")]
	[InlineData(10, 4, "Night")]
	public void TimeOfDayLightsTheRace(int championship, int racenumber, string lit) {
		Championship(championship, racenumber);
		GameObject root = Obj("TimeOfDay");
		foreach (string light in new[] { "Day", "LowSun", "Night" }) Obj(light, root);
		root.AddComponent<TimeOfDay>();
		Host.Step();
		// Only the direct children of TimeOfDay are read. The activeSelf filter leaves the name of
		// the single lit one.
		Assert.Equal(new[] { lit }, root.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
	}

	[Fact]
	public void RaceResultPanelIsHiddenOnAFinal() {
		// In championship 7, race 4 hides the kills object and race 3 keeps it shown.
		Championship(7, 4);
		IfRaceResult result = On<IfRaceResult>("Result", r => r.kills = Obj("kills"));
		Host.Step();
		Assert.False(result.kills.activeSelf);

		Host.Reset();
		Championship(7, 3);
		result = On<IfRaceResult>("Result", r => r.kills = Obj("kills"));
		Host.Step();
		Assert.True(result.kills.activeSelf);
	}

	[Fact]
	public void ResultsPanelAndPositionsReadTheCounterInSceneOrder() {
		// The order matters here. positions1 clears the player's 30 points on a new championship.
		// The results panel is activated only after the counter has run, so it reads race number 1
		// rather than an older value.
		PlayerPrefs.SetInt("championshipnumber", 1);
		PlayerPrefs.SetInt("startnew", 1);
		PlayerPrefs.SetInt("ChampionshipPoints-1-playerloon", 30);
		Obj("playerloon", tag: "Player").AddComponent<CarController>();
		positions1 positions = Wired<positions1>();
		positions.player = GameObject.Find("playerloon");
		Wired<RaceNumberSaloons>().loon = true;
		GameObject results = Obj("Results", active: false);
		ChampionshipSchedulesSaloons schedule = Fill(results.AddComponent<ChampionshipSchedulesSaloons>());
		Host.Step();
		Assert.True(positions.clearChampionshipPoints);
		Assert.Equal(0, PlayerPrefs.GetInt("ChampionshipPoints-1-playerloon"));
		results.SetActive(true);
		Host.Step();
		Assert.Equal(1, schedule.racenumber);
	}

	/// <summary>
	/// The sixteen slot markers pos1 to pos16 sit at z = 1 to 16, so a car's z coordinate tells
	/// which slot it was moved to.
	/// </summary>
	static Transform[] Slots() {
		return Enumerable.Range(1, 16).Select(i => { Transform t = Obj("pos" + i).transform; t.position = new Vector3(0, 0, i); return t; }).ToArray();
	}

	static T Grid<T>(Transform[] slots) where T : Component {
		T grid = On<T>("Grid");
		// Fills the fields pos1 to pos16 through reflection. GetField returns null when T has no
		// such public field, and SetValue then throws.
		for (int i = 0; i < 16; i++) typeof(T).GetField("pos" + (i + 1)).SetValue(grid, slots[i]);
		return grid;
	}

	/// <summary>
	/// A car that was never placed keeps z 0, which matches no slot.
	/// </summary>
	static int SlotOf(GameObject car) { return (int)car.transform.position.z; }

	[Theory]
	[InlineData(1, 1, 6)]
	[InlineData(5, 7, 11)]
	[InlineData(9, 12, 16)]
	[InlineData(3, 12, 16)]
	public void RandomGridPutsThePlayerInTheGroupTheRaceNumberPicks(int racenumber, int first, int last) {
		PlayerPrefs.SetInt("championshipnumber", 1);
		PlayerPrefs.SetInt("racenumbernz1", racenumber);
		GameObject player = Obj("player", tag: "Player");
		GameObject[] ai = Enumerable.Range(0, 15).Select(i => Obj("ai" + i, tag: "AICar")).ToArray();
		Grid<RandomGrid>(Slots());
		Host.Step();
		Assert.InRange(SlotOf(player), first, last);
		// All fifteen AI cars and the player must end up in sixteen different slots.
		Assert.Equal(16, ai.Select(SlotOf).Append(SlotOf(player)).Distinct().Count());
	}

	[Fact]
	public void ScottishGridOnlyShufflesTheScottishChampionship() {
		PlayerPrefs.SetInt("championshipnumber", 9);
		GameObject[] cars = Enumerable.Range(0, 6).Select(i => Obj("ai" + i, tag: "AICar")).Prepend(Obj("player", tag: "Player")).ToArray();
		Grid<RandomGridScottish>(Slots());
		Host.Step();
		// In championship 9 all seven cars take distinct slots and none is left at 0.
		Assert.Equal(7, cars.Select(SlotOf).Distinct().Count());
		Assert.DoesNotContain(0, cars.Select(SlotOf));

		Host.Reset();
		// In championship 8 the grid leaves the car where it was, at z 0.
		PlayerPrefs.SetInt("championshipnumber", 8);
		GameObject car = Obj("player", tag: "Player");
		Grid<RandomGridScottish>(Slots());
		Host.Step();
		Assert.Equal(0, SlotOf(car));
	}

	/// <summary>
	/// The first five names in each list are the grade roofs in grade order. GradeRoofsShown relies
	/// on that by taking five, and the rest are title badges.
	/// </summary>
	static readonly string[] MondeoRoofs = { "white", "yellow", "blue", "red", "super", "british", "scottish", "gold", "ORC", "irish", "National" };
	static readonly string[] SapphireRoofs = { "whitesap", "yellowsap", "bluesap", "redsap", "superstar", "british", "scottish", "gold", "ORC", "irish", "National" };

	// The player's car with both bodies' roofs, and CarstatsAndGrade wired to its grid markers.
	static CarstatsAndGrade Grade(params GameObject[] aiCars) {
		GameObject player = Obj("playerloon", tag: "Player");
		GameObject loon = Obj("Loon", player), sapphire = Obj("LoonSap (1)", player);
		foreach (string roof in MondeoRoofs) Obj("mondeoroof" + roof, loon);
		foreach (string roof in SapphireRoofs) Obj(roof, sapphire);
		// The release time set by CarstatsAndGrade is read back from this releasecars.
		player.AddComponent<releasecars>().bangers = false;
		CarstatsAndGrade grade = player.AddComponent<CarstatsAndGrade>();
		grade.loons = true;
		grade.player = player;
		grade.playercar = player.transform;
		Fill(grade);
		float z = 1;
		// Grade markers get z = 1 for white up to 5 for superstar, so the player's z after placing
		// gives its grade.
		foreach (Transform marker in new[] { grade.white, grade.yellow, grade.blue, grade.red, grade.superstar }) marker.position = new Vector3(0, 0, z++);
		// Grid points p1 to p16 sit at x = 1 to 16, so a car's x gives its standings slot in the
		// final.
		for (int i = 1; i <= 16; i++) ((Transform)typeof(CarstatsAndGrade).GetField("p" + i).GetValue(grade)).position = new Vector3(i, 0, 0);
		return grade;
	}

	// The grade roofs showing on one body; title badges are left out.
	static string[] GradeRoofsShown(string body) {
		return GameObject.Find("/playerloon/" + body).transform.Cast<Transform>().Take(5)
			.Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
	}

	[Theory]
	[InlineData(2, 5, 8f)]
	[InlineData(5, 4, 8f)]
	[InlineData(8, 3, 7f)]
	[InlineData(12, 2, 6f)]
	[InlineData(15, 1, 5f)]
	[InlineData(8, 3, 7f, false)]
	public void GradeFromStandingsPlacesThePlayerAndSetsItsReleaseTime(int standing, float marker, float release, bool loons = true) {
		PlayerPrefs.SetInt("championshipnumber", 2);
		PlayerPrefs.SetInt("ChampPos2", standing);
		CarstatsAndGrade grade = Grade();
		grade.loons = loons;
		Host.Step();
		Assert.Equal(marker, grade.playercar.position.z);
		Assert.Equal(release, grade.GetComponent<releasecars>().release);
	}

	[Fact]
	public void ChosenRoofGoesOnTheGarageBody() {
		PlayerPrefs.SetInt("championshipnumber", 1);
		// championroof 1 with the default cartype shows blue and super on the Loon body. The
		// Sapphire body keeps all five of its grade roofs as created.
		PlayerPrefs.SetInt("championroof", 1);
		Grade();
		Host.Step();
		Assert.Equal(new[] { "mondeoroofblue", "mondeoroofsuper" }, GradeRoofsShown("Loon"));
		Assert.Equal(5, GradeRoofsShown("LoonSap (1)").Length);

		Host.Reset();
		PlayerPrefs.SetInt("championshipnumber", 1);
		PlayerPrefs.SetInt("championroof", 1);
		// With cartype 1 the same choice goes on the Sapphire body instead.
		PlayerPrefs.SetInt("cartype", 1);
		Grade();
		Host.Step();
		Assert.Equal(new[] { "bluesap", "superstar" }, GradeRoofsShown("LoonSap (1)"));
	}

	[Fact]
	public void ChampionStartsAtTheFrontWithItsTitleBadge() {
		PlayerPrefs.SetInt("championshipnumber", 1);
		// Twelfth place would normally give a rear grade. The currentirish title instead makes the
		// car champion, at the superstar marker, with no grade roofs and the irish badge shown.
		PlayerPrefs.SetInt("ChampPos1", 12);
		PlayerPrefs.SetInt("currentirish", 1);
		PlayerPrefs.SetInt("championroof", 5);
		CarstatsAndGrade grade = Grade();
		Host.Step();
		Assert.True(grade.champion);
		Assert.Equal(5f, grade.playercar.position.z);
		Assert.Empty(GradeRoofsShown("Loon"));
		Assert.True(GameObject.Find("/playerloon/Loon/mondeoroofirish").activeSelf);
	}

	[Fact]
	public void FinalFormsTheGridFromTheStandings() {
		PlayerPrefs.SetInt("championshipnumber", 8);
		PlayerPrefs.SetInt("racenumberloon8", 4);
		PlayerPrefs.SetInt("currentbritish", 1);
		// Race 4 of championship 8 forms the grid from ChampionshipPosition keys. The player at 3
		// goes to x = 3, car 698 to p1 and car 6 to p2, with an 8 s release, and currentbritish is
		// cleared.
		PlayerPrefs.SetInt("ChampionshipPosition-8-playerloon", 3);
		PlayerPrefs.SetInt("ChampionshipPosition-8-698", 1);
		PlayerPrefs.SetInt("ChampionshipPosition-8-6", 2);
		GameObject[] ai = { Obj("698", tag: "AICar"), Obj("6", tag: "AICar") };
		CarstatsAndGrade grade = Grade();
		Host.Step(15);
		Assert.True(grade.championshiprace);
		Assert.Equal(3, grade.playercar.position.x);
		Assert.Equal(1, ai[0].transform.position.x);
		Assert.Equal(2, ai[1].transform.position.x);
		Assert.Equal(8f, grade.GetComponent<releasecars>().release);
		Assert.Equal(0, PlayerPrefs.GetInt("currentbritish"));

		Host.Reset();
		// Race 1 of championship 11 is also expected to count as a championship race.
		PlayerPrefs.SetInt("championshipnumber", 11);
		PlayerPrefs.SetInt("racenumberloon11", 1);
		grade = Grade();
		Host.Step(15);
		Assert.True(grade.championshiprace);
	}

	[Fact]
	public void StartCountdownShowsEachStage() {
		startprocedure start = Wired<startprocedure>();
		// Turns a target time into frames at 0.02 s each from the current level time. For example,
		// TextAt(2.5f) after TextAt(0.5f) steps 100 frames.
		string TextAt(float seconds) { Host.Step((int)System.Math.Round((seconds - Time.timeSinceLevelLoad) / 0.02f)); return start.timescreen.text; }
		Assert.Equal("5", TextAt(0.5f));
		Assert.True(start.bleep.activeSelf);
		Assert.Equal("3", TextAt(2.5f));
		Assert.Equal("Whites Go!", TextAt(5.5f));
		Assert.Equal("Reds Go!", TextAt(8.5f));
		Assert.Equal("Superstars Go!", TextAt(9.2f));
		Assert.Equal("", TextAt(9.8f));
		Assert.False(start.bleep.activeSelf);

		Host.Reset();
		start = Wired<startprocedure>();
		// An ungraded start with allgo counts down to "1" and then shows a single "Go!".
		start.gradedstart = false;
		start.allgo = true;
		Assert.Equal("1", TextAt(4.5f));
		Assert.Equal("Go!", TextAt(5.2f));
	}

	[Fact]
	public void ReleaseHoldsEachCarUntilItsTime() {
		PlayerPrefs.SetInt("championshipnumber", 4);
		Obj("playerloon", tag: "Player");
		GameObject car = Obj("698", tag: "AICar");
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		AiCarControllerBangertest ai = car.AddComponent<AiCarControllerBangertest>();
		releasecars release = car.AddComponent<releasecars>();
		release.release = 6f;
		// At 0.02 s per step, 100 steps is 2 s, so the car is still held. Adding 205 steps gives
		// 6.1 s, just past its 6 s release, which enables the AI and frees the constraints.
		Host.Step(100);
		Assert.Equal(1, PlayerPrefs.GetInt("southstarted"));
		Assert.False(ai.enabled);
		Assert.NotEqual(RigidbodyConstraints.None, body.constraints);
		Host.Step(205);
		Assert.True(ai.enabled);
		Assert.Equal(RigidbodyConstraints.None, body.constraints);
		Host.Step(50);
		Assert.False(release.enabled);
	}

	[Fact]
	public void PenaltyTakesSixteenPointsOnce() {
		PlayerPrefs.SetInt("Penalty", 1);
		PlayerPrefs.SetInt("championshipnumber", 3);
		PlayerPrefs.SetInt("ChampionshipPoints-3-playerloon", 40);
		PlayerPrefs.SetInt("streakwin", 3);
		PenaltyForNotExiting penalty = Wired<PenaltyForNotExiting>();
		// The penalty cuts 40 to 24, which is 16 points. It also resets the win streak and clears
		// the Penalty flag, so it is applied once.
		Host.Step(60);
		Assert.Equal(24, PlayerPrefs.GetInt("ChampionshipPoints-3-playerloon"));
		Assert.Equal(0, PlayerPrefs.GetInt("streakwin"));
		Assert.Equal(0, PlayerPrefs.GetInt("Penalty"));
		Assert.StartsWith("You have been given a penalty", penalty.message.text);
		Assert.True(penalty.penaltysound.activeSelf);
	}
}
