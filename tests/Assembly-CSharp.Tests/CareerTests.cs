/*
 * Exercises the career screens by seeding PlayerPrefs keys, building each component through the
 * Scene helpers, stepping the host and then reading back text, active flags, interactable buttons
 * and stored keys. Most tests seed keys before the component is created, so its first step reads
 * them. A few change keys afterwards to show that the component picks them up on a later step or
 * on re-activation. Host.Reset separates the cases inside one test, so each ladder case starts
 * from only the keys it sets. The old touch menus are driven by GUITexture rectangles and fake
 * touches rather than by UI callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Career resets, the career ladder, the career displays, bought cars and the older touch menus.</summary>
public class CareerTests : Scene {

	[Fact]
	public void ResetCareerButtonAndCompletionSceneSetLevelOne() {
		// Level 0.7 is seeded first, so the "1.0" on the option screen after Reset shows that
		// Reset replaced it. levelB already reads 0 after the first step.
		PlayerPrefs.SetFloat("level", 0.7f);
		ResetCareer reset = On<ResetCareer>("ResetButton");
		Host.Step();
		Assert.Equal(0, reset.levelB);
		reset.Reset();
		NZoptionscreen options = Wired<NZoptionscreen>();
		Host.Step();
		Assert.Equal("1.0", options.levelnum.text);

		// A second starting level, 0.3, shows that the completion component on its own is enough
		// to leave the menu at level 1.
		PlayerPrefs.SetFloat("level", 0.3f);
		On<ResetCareerCompletion>("Completion");
		Host.Step();
		MainMenuSaloonsUnleashed menu = Wired<MainMenuSaloonsUnleashed>();
		Host.Step();
		Assert.Equal(1f, menu.level);
	}

	[Fact]
	public void EnableCupsTestClearsSeasonButKeepsTrophies() {
		PlayerPrefs.SetInt("midlandsp", 1);
		PlayerPrefs.SetInt("orcstarted", 1);
		PlayerPrefs.SetFloat("Champ7", 1);
		EnableCups cups = Wired<EnableCups>();
		// test() is called directly, without a step. The season progress flags go to 0, while the
		// Champ result keys are kept.
		cups.test();
		Assert.Equal(0, PlayerPrefs.GetInt("midlandsp"));
		Assert.Equal(0, PlayerPrefs.GetInt("orcstarted"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Champ7"));
	}

	/// <summary>
	/// Sets each named completion key to 1 before EnableCups is created, then steps once so the
	/// screen reads them. With no keys it shows a fresh career.
	/// </summary>
	EnableCups Ladder(params string[] done) {
		foreach (string key in done) PlayerPrefs.SetInt(key, 1);
		EnableCups cups = Wired<EnableCups>();
		Host.Step();
		return cups;
	}

	[Fact]
	public void LadderStartsWithTheShortChampionships() {
		EnableCups cups = Ladder();
		Assert.True(cups.midlandsb.interactable && cups.eastb.interactable && cups.southb.interactable && cups.longhaulb.interactable);
		Assert.False(cups.irishb.interactable || cups.britishb.interactable || cups.tarmacb.interactable || cups.nationalb.interactable);
		Assert.StartsWith("Complete Midland", cups.career.text);
	}

	[Fact]
	public void LadderUnlocksEachStepAfterTheOneBefore() {
		// Each case below adds one more completed championship. The finished one's button closes
		// and its tick shows, and the next one opens.
		EnableCups cups = Ladder("midlandsp");
		Assert.True(cups.irishb.interactable);
		Assert.False(cups.midlandsb.interactable);
		Assert.True(cups.midlandstick.activeSelf);

		Host.Reset();
		cups = Ladder("midlandsp", "irishp");
		Assert.True(cups.eastb.interactable);
		Assert.False(cups.irishb.interactable);

		Host.Reset();
		cups = Ladder("midlandsp", "irishp", "eastp");
		Assert.True(cups.britishb.interactable);
		Assert.False(cups.eastb.interactable);

		Host.Reset();
		cups = Ladder("midlandsp", "irishp", "eastp", "britishp");
		// After British, both Tarmac and Shale open together, so the ladder branches here.
		Assert.True(cups.tarmacb.interactable && cups.shaleb.interactable);

		Host.Reset();
		cups = Ladder("midlandsp", "irishp", "eastp", "britishp", "shalep");
		Assert.True(cups.scottishb.interactable);
		Assert.False(cups.shaleb.interactable);

		Host.Reset();
		// With Scottish done but not Tarmac, Tarmac is still open. With Tarmac done but not
		// Scottish, ORC opens, so the two branches are checked apart.
		cups = Ladder("midlandsp", "irishp", "eastp", "britishp", "shalep", "scottishp");
		Assert.True(cups.tarmacb.interactable);

		Host.Reset();
		cups = Ladder("midlandsp", "irishp", "eastp", "britishp", "shalep", "tarmacp");
		Assert.True(cups.orcb.interactable);

		Host.Reset();
		cups = Ladder("midlandsp", "irishp", "eastp", "britishp", "shalep", "tarmacp", "scottishp", "orcp");
		Assert.True(cups.nationalb.interactable);
		Assert.False(cups.newseason.activeSelf);

		Host.Reset();
		// Finishing the national step closes the last buttons and reveals the new-season button,
		// which was still hidden in the case before.
		cups = Ladder("midlandsp", "irishp", "eastp", "britishp", "shalep", "tarmacp", "scottishp", "orcp", "nationalp");
		Assert.True(cups.newseason.activeSelf);
		Assert.False(cups.nationalb.interactable || cups.orcb.interactable);
	}

	[Fact]
	public void TrophiesFollowTheStoredResultEachTimeTheScreenOpens() {
		// Each Champ key holds a result band. 0.3 shows only the dog trophy, 0.7 shows silver and
		// dog but not the cup, 1 shows cup and silver, and a missing key (Champ7) shows nothing.
		PlayerPrefs.SetFloat("Champ1", 0.3f);
		PlayerPrefs.SetFloat("Champ2", 0.7f);
		PlayerPrefs.SetFloat("Champ3", 1f);
		PlayerPrefs.SetFloat("Champ6", 1f);
		EnableCups cups = Ladder();
		Assert.True(cups.dogchamp1.activeSelf);
		Assert.False(cups.silverchamp1.activeSelf);
		Assert.True(cups.silverchamp2.activeSelf && cups.dogchamp2.activeSelf);
		Assert.False(cups.cupchamp2.activeSelf);
		Assert.True(cups.cupchamp3.activeSelf && cups.silverchamp3.activeSelf);
		Assert.True(cups.cupchamp6.activeSelf);
		Assert.False(cups.cupchamp7.activeSelf);

		// Deactivating and reactivating the object, with no step in between, is enough to pick up
		// the new Champ7 value, so the trophies are read on activation and not only at start.
		cups.gameObject.SetActive(false);
		PlayerPrefs.SetFloat("Champ7", 1f);
		cups.gameObject.SetActive(true);
		Assert.True(cups.cupchamp7.activeSelf);
	}

	[Fact]
	public void CareerDisplaysShowStoredResults() {
		// Level 1.2 lies above the bands checked in the next test and reads "Professional".
		// currentorc shows tick7 but not tick6.
		PlayerPrefs.SetFloat("level", 1.2f);
		PlayerPrefs.SetInt("currentorc", 1);
		PlayerPrefs.SetInt("worldchampion", 2);
		PlayerPrefs.SetInt("seasonnumber", 3);
		PlayerPrefs.SetFloat("totalloonscore", 90);
		PlayerPrefs.SetInt("racenumberlooncareer", 6);
		PlayerPrefs.SetInt("titles", 4);
		StatusChampionships status = Wired<StatusChampionships>();
		worldtitletotal world = Wired<worldtitletotal>();
		SeasonCount season = Wired<SeasonCount>();
		RaceStats race = Wired<RaceStats>();
		Host.Step();
		Assert.Equal("Professional", status.leveltxt.text);
		Assert.True(status.tick7.activeSelf);
		Assert.False(status.tick6.activeSelf);
		Assert.Equal("2", world.wfwins2.text);
		Assert.Equal("Season 3", season.whitetext.text);
		Assert.Equal("6", race.racetotal.text);
		// The average is total score over races: 90 / 6 = 15, shown with two decimals.
		Assert.Equal("15.00", race.average.text);
		Assert.Equal("4", race.titlestxt.text);
		Assert.Equal("Professional", race.leveltxt.text);

		// AddSeason writes straight to PlayerPrefs, raising 3 to 4.
		season.AddSeason();
		Assert.Equal(4, PlayerPrefs.GetInt("seasonnumber"));
	}

	[Fact]
	public void CareerLevelBandsLeaveLevelOneUnnamed() {
		// The bands checked are 0.3 giving "Rookie" and 0.7 giving "Semi-Pro". Exactly 1 gives
		// empty text rather than a name.
		foreach ((float level, string shown) in new[] { (0.3f, "Rookie"), (0.7f, "Semi-Pro"), (1f, "") }) {
			Host.Reset();
			PlayerPrefs.SetFloat("level", level);
			StatusChampionships status = Wired<StatusChampionships>();
			Host.Step();
			Assert.Equal(shown, status.leveltxt.text);
		}
	}

	[Fact]
	public void ChampStatsKeepsTheBestPoints() {
		// Each championship has a temp score and a stored best, and the screen shows the larger
		// one out of 96. 80 beats 60 and is written back, while 40 loses to 70.
		PlayerPrefs.SetInt("ChampionshipPoints1temp", 80);
		PlayerPrefs.SetInt("Championship1Points", 60);
		PlayerPrefs.SetInt("ChampionshipPoints2temp", 40);
		PlayerPrefs.SetInt("Championship2Points", 70);
		ChampStats best = Wired<ChampStats>();
		Host.Step();
		Assert.Equal("80 / 96", best.championship1t.text);
		Assert.Equal("70 / 96", best.championship2t.text);
		Assert.Equal(80, PlayerPrefs.GetInt("Championship1Points"));
	}

	[Fact]
	public void Rebel10StatsRecordsABetterCompletedResultAndGradesIt() {
		// With complete set, a position of 45 beats the stored 70, replaces it and grades
		// "European". Without complete, the record stays 70 and the grade is "Red".
		PlayerPrefs.SetInt("complete", 1);
		PlayerPrefs.SetFloat("positionKey", 45);
		PlayerPrefs.SetFloat("recordKey", 70);
		Rebel10Stats rebel = Wired<Rebel10Stats>();
		Host.Step();
		Assert.Equal(45f, PlayerPrefs.GetFloat("recordKey"));
		Assert.Equal("European", rebel.gradetext.text);

		Host.Reset();
		PlayerPrefs.SetFloat("positionKey", 45);
		PlayerPrefs.SetFloat("recordKey", 70);
		rebel = Wired<Rebel10Stats>();
		Host.Step();
		Assert.Equal(70f, PlayerPrefs.GetFloat("recordKey"));
		Assert.Equal("Red", rebel.gradetext.text);
	}

	[Fact]
	public void StatsShowWinRateAndKeepTheHighScore() {
		// 2 wins from 8 starts gives 25%. After two steps the score reads 6 and 6.25 is kept as
		// HighScore. After Reset, a board with no stored races shows 0.
		PlayerPrefs.SetInt("rs", 8);
		PlayerPrefs.SetInt("rw", 2);
		PlayerPrefs.SetInt("restart", 3);
		stats board = Wired<stats>();
		Host.Step(2);
		Assert.Equal("8 ", board.racesstartedT.text);
		Assert.Equal("25%", board.RWPT.text);
		Assert.Equal("3", board.restartedT.text);
		Assert.Equal("6", board.scoreT.text);
		Assert.Equal(6.25f, PlayerPrefs.GetFloat("HighScore"));

		Host.Reset();
		board = Wired<stats>();
		Host.Step();
		Assert.Equal("0", board.scoreT.text);
	}

	[Fact]
	public void BoughtCarsShowOnlyWhenTheirFlagIsSet() {
		// The purchase flag is set after the component's first step, so the second step shows that
		// the key is checked on every step, not only at start.
		car31racebought bought = Wired<car31racebought>();
		Host.Step();
		Assert.False(bought.car31race.activeSelf || bought.wimbo.activeSelf || bought.crimmond.activeSelf);

		PlayerPrefs.SetInt("inapp2_6_12_16", 1);
		Host.Step();
		Assert.True(bought.wimbo.activeSelf);
		Assert.False(bought.car31race.activeSelf);
	}

	/// <summary>
	/// Places a named GUITexture at x with a 100 by 50 box, so touches from x to x+100 and below y
	/// 50 fall inside it.
	/// </summary>
	GUITexture Button(string name, float x) {
		GUITexture button = On<GUITexture>(name);
		button.pixelInset = new Rect(x, 0, 100, 50);
		return button;
	}

	[Fact]
	public void OldTouchMenuLoadsTheTrackTouchedAndQuits() {
		// Track i covers x from i*100 to i*100+100, so the touch at 350 lands on track3. Exit at 0
		// covers x below 100.
		for (int i = 1; i <= 5; i++) Button("track" + i, i * 100);
		Button("Exit", 0);
		mainmenuBanger menu = Wired<mainmenuBanger>();
		// A Began touch loads nothing. The scene loads only when the touch ends.
		Host.Touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(350, 20) } };
		Host.Step();
		Assert.Null(Host.LoadedScene);
		Host.Touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(350, 20) } };
		Host.Step();
		Assert.Equal("bangerfig8", Host.LoadedScene);

		Host.Reset();
		for (int i = 1; i <= 9; i++) Button("track" + i, i * 100);
		Button("Exit", 0);
		Wired<mainmenuHover>();
		Host.Touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(10, 10) } };
		Host.Step();
		Assert.True(Host.QuitRequested);

		Host.Reset();
		for (int i = 1; i <= 9; i++) Button("track" + i, i * 100);
		Button("bonusgame", 1000);
		Button("Exit", 0);
		PlayerPrefs.SetInt("Goal1", 3);
		mainmenuMR mr = Wired<mainmenuMR>();
		// timeScale is forced to 0 first. This shows that touching track1 at x 150 restores it to
		// 1, deletes Goal1, shows the loading object and loads "Aussie".
		Time.timeScale = 0;
		Host.Touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(150, 10) } };
		Host.Step();
		Assert.False(PlayerPrefs.HasKey("Goal1"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(mr.loading.activeSelf);
		Assert.Equal("Aussie", Host.LoadedScene);
	}

	[Fact]
	public void MainMenuPressedShowsTheMenu() {
		mainmenupressed pressed = Wired<mainmenupressed>();
		pressed.MainMenu();
		Assert.True(pressed.MainMenuObj.activeSelf);
	}
}
