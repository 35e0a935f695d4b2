/*
 * Builds a MainMenuSaloonsUnleashed with its panels under a canvas, then checks how its button
 * methods switch panels, set PlayerPrefs keys for a race or championship, and load scenes. xUnit
 * makes a new instance per test, so the constructor gives every test a fresh menu. Most tests step
 * once before calling a button method, so the menu's start-up code has already run. Scene loads
 * are read from Host.LoadedScene after a further step.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu's panels, single races, championships and career resets.</summary>
public class MainMenuTests : Scene {

	readonly MainMenuSaloonsUnleashed menu;

	public MainMenuTests() {
		menu = Menu();
	}

	/// <summary>
	/// Only the main panel starts active. Bottom at y -100 and top at y 100 are the two places the
	/// logo transform is moved to as panels change.
	/// </summary>
	static MainMenuSaloonsUnleashed Menu() {
		GameObject canvas = Obj("Canvas");
		GameObject panel(string name, bool active = false) => Obj(name, canvas, active: active);
		return Add<MainMenuSaloonsUnleashed>(Obj("MainMenu"), m => {
			m.gamecompletedeasy = panel("easy"); m.gamecompletedmedium = panel("medium"); m.gamecompletedhard = panel("hard");
			m.gamecompletedbutton = panel("completed"); m.mainmenu = panel("main", true); m.store = panel("store");
			m.options = panel("options"); m.championshipsscreen = panel("championships"); m.startchampionship = panel("start");
			m.startnewchampionship = panel("startnew"); m.continuechamp = panel("continue"); m.back1 = panel("back");
			m.graphicsWarning = panel("warning"); m.singleraceopt = panel("single");
			m.hidecarslogo = Obj("logo").transform; m.bottom = Obj("bottom").transform; m.top = Obj("top").transform;
			m.bottom.position = new Vector3(0, -100, 0); m.top.position = new Vector3(0, 100, 0);
		});
	}

	[Fact]
	public void MenuPanelsSwitchAndFirstRunShowsGraphicsWarning() {
		// With no saved GraphicsQualityLevel, the first step shows the graphics warning and sets
		// 30 frames per second. The completed button stays hidden.
		Host.Step();
		Assert.True(menu.graphicsWarning.activeSelf);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.False(menu.gamecompletedbutton.activeSelf);

		menu.optionsbt();
		Assert.False(menu.mainmenu.activeSelf);
		Assert.True(menu.options.activeSelf);
		Assert.Equal(-100, menu.hidecarslogo.position.y);

		menu.championships();
		Assert.True(menu.championshipsscreen.activeSelf);
		Assert.False(menu.options.activeSelf);

		menu.mainmenubt();
		Assert.True(menu.mainmenu.activeSelf);
		Assert.False(menu.championshipsscreen.activeSelf);
		Assert.Equal(100, menu.hidecarslogo.position.y);

		menu.removeGraphicsWarning();
		Assert.False(menu.graphicsWarning.activeSelf);
	}

	[Fact]
	public void GameCompleteButtonAndScreenFollowCareerAndLevel() {
		// All six current-title keys are set so the completed button shows. The saved quality 2 is
		// applied and stops the warning, and level 0.7 later picks the medium completion panel.
		foreach (string key in new[] { "currentscottish", "currentirish", "currentbritish", "currentnational", "currentorc", "currentworld" })
			PlayerPrefs.SetInt(key, 1);
		PlayerPrefs.SetInt("GraphicsQualityLevel", 2);
		PlayerPrefs.SetFloat("level", 0.7f);
		Host.Step();
		Assert.True(menu.gamecompletedbutton.activeSelf);
		Assert.False(menu.graphicsWarning.activeSelf);
		Assert.Equal(2, QualitySettings.GetQualityLevel());

		menu.gamecompletedchosen();
		Assert.True(menu.gamecompletedmedium.activeSelf);
		Assert.False(menu.gamecompletedeasy.activeSelf);
		Assert.False(menu.mainmenu.activeSelf);
	}

	[Fact]
	public void SingleRaceSetsAStandaloneRaceAndLoadsItsTrack() {
		// Leftover championship 6 and mode 1 are seeded, so loading a single race visibly resets
		// both to 0.
		PlayerPrefs.SetInt("championshipnumber", 6);
		PlayerPrefs.SetInt("mode", 1);
		Host.Step();
		menu.loadIpswich();
		Host.Step();
		Assert.Equal("loonIpswich", Host.LoadedScene);
		Assert.Equal(0, PlayerPrefs.GetInt("championshipnumber"));
		Assert.Equal(0, PlayerPrefs.GetInt("mode"));
	}

	[Fact]
	public void MayhemIsChampionship323WithPointsReset() {
		Host.Step();
		// Mayhem uses championship number 323 and sets reset to 1, so its points start again.
		menu.loadMayhem2();
		Host.Step();
		Assert.Equal("loonMayhem2", Host.LoadedScene);
		Assert.Equal(323, PlayerPrefs.GetInt("championshipnumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("reset"));
	}

	[Fact]
	public void NewChampionshipShowsStartPanelAndLoadsItsFirstTrack() {
		Host.Step();
		// Two steps after loadmidland, the start and new-championship panels show, and continue
		// stays hidden because nothing was started. mode 1 and carset 1 are saved, and startchamp
		// then loads the first track.
		menu.loadmidland();
		Host.Step(2);
		Assert.True(menu.startchampionship.activeSelf);
		Assert.True(menu.startnewchampionship.activeSelf);
		Assert.False(menu.continuechamp.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("carset"));

		menu.startchamp();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("startnew"));
		Assert.Equal("loonStoke", Host.LoadedScene);
	}

	[Fact]
	public void StartedChampionshipOffersContinue() {
		// The started flag for the east series is what makes the continue panel show.
		PlayerPrefs.SetInt("eaststarted", 1);
		Host.Step();
		menu.loadeast();
		Host.Step(2);
		Assert.True(menu.continuechamp.activeSelf);
	}

	[Fact]
	public void WorldChampionshipLoadsAtOnce() {
		Host.Step();
		menu.loadWorld();
		Host.Step();
		Assert.Equal(11, PlayerPrefs.GetInt("championshipnumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("wf"));
		Assert.StartsWith("loon", Host.LoadedScene);
	}

	/// <summary>
	/// Each row gives a championship, its saved race number and the scene that continue should
	/// load. Race number 0 loads nothing.
	/// </summary>
	[Theory]
	[InlineData(1, 1, "loonCov")]
	[InlineData(1, 2, "loonStoke")]
	[InlineData(2, 3, "loonMildenhall")]
	[InlineData(4, 4, "loonTaunton")]
	[InlineData(5, 6, "loonNutts")]
	[InlineData(6, 9, "loonStoke")]
	[InlineData(12, 4, "loonSheffield")]
	[InlineData(9, 1, "loonCowdie")]
	[InlineData(1, 0, null)]
	public void ContinueLoadsTheSceneForTheSavedRaceNumber(int championship, int racenumber, string scene) {
		PlayerPrefs.SetInt("championshipnumber", championship);
		PlayerPrefs.SetInt("racenumberloon" + championship, racenumber);
		Host.Step();
		menu.conchamp();
		Host.Step();
		Assert.Equal(scene, Host.LoadedScene);
	}

	/// <summary>
	/// Each row gives a championship, a race number and the final flag expected after continuing,
	/// with orctrack and britishtrack both 4. Championship 6 marks the final at race 12 but not at
	/// 11, 7 and 10 mark it at race 3, and 8 does not at race 2.
	/// </summary>
	[Theory]
	[InlineData(7, 3, 1)]
	[InlineData(8, 2, 0)]
	[InlineData(10, 3, 1)]
	[InlineData(6, 12, 1)]
	[InlineData(6, 11, 0)]
	public void ContinueBeforeTheFinalMarksItFinal(int championship, int racenumber, int final) {
		PlayerPrefs.SetInt("championshipnumber", championship);
		PlayerPrefs.SetInt("racenumberloon" + championship, racenumber);
		PlayerPrefs.SetInt("orctrack", 4);
		PlayerPrefs.SetInt("britishtrack", 4);
		Host.Step();
		menu.conchamp();
		Host.Step();
		Assert.Equal(final, PlayerPrefs.GetInt("final"));
	}

	[Fact]
	public void DeleteProgressWipesOnTheNextFrameButKeepsTheFullGame() {
		// deleteprogress takes effect only on the next step. The key is still 3 right after the
		// call and gone after stepping, while the full-game key is set to 1.
		PlayerPrefs.SetInt("racenumberloon1", 3);
		Host.Step();
		menu.deleteprogress();
		Assert.Equal(3, PlayerPrefs.GetInt("racenumberloon1"));
		Host.Step();
		Assert.False(PlayerPrefs.HasKey("racenumberloon1"));
		Assert.Equal(1, PlayerPrefs.GetInt("fullgame16_11_2016"));
	}

	[Fact]
	public void NewSeasonClearsSeriesAndReloadsTheMenu() {
		// SceneBuilder makes a marker object named after the loaded scene, so finding it proves
		// that startnewseason reloaded the main menu. Series progress is cleared, but the won
		// title stays.
		Host.Load("SaloonsUnleashedMainMenu");
		Host.SceneBuilder = name => new GameObject("rebuilt " + name);
		PlayerPrefs.SetInt("racenumberloon6", 5);
		PlayerPrefs.SetInt("nationalstarted", 1);
		PlayerPrefs.SetInt("currentnational", 1);
		menu.startnewseason();
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("racenumberloon6"));
		Assert.Equal(0, PlayerPrefs.GetInt("nationalstarted"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentnational"));
		Assert.NotNull(GameObject.Find("rebuilt SaloonsUnleashedMainMenu"));
	}

	[Fact]
	public void LinksLevelAndExit() {
		Host.Step();
		// Each of the two link methods opens one URL. level4 is then checked through a menu
		// rebuilt by SceneBuilder, which shows the hard completion panel, so the level survives
		// the reload.
		menu.loadstore();
		menu.loadtwitter();
		Assert.Equal(2, Host.OpenedURLs.Count);
		menu.level4();
		MainMenuSaloonsUnleashed reloaded = null;
		Host.SceneBuilder = name => reloaded = Menu();
		Host.Load("SaloonsUnleashedMainMenu");
		Host.Step();
		reloaded.gamecompletedchosen();
		Assert.True(reloaded.gamecompletedhard.activeSelf);
		Assert.False(reloaded.gamecompletedeasy.activeSelf);
		// exit clears Penalty before asking to quit.
		PlayerPrefs.SetInt("Penalty", 1);
		menu.exit();
		Assert.True(Host.QuitRequested);
		Assert.Equal(0, PlayerPrefs.GetInt("Penalty"));
	}
}
