/*
 * Drives the option screens, display helpers and livery pickers through their public methods. It
 * checks the PlayerPrefs keys they write and the on/off images, text and materials they show. Keys
 * are seeded before a component's first step wherever a stored setting must be read. Host.Step
 * follows button methods whose images refresh on a later frame. Each livery picker gets a numbered
 * material array, so the material name on a renderer shows which index was chosen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Option screens, display settings and livery.</summary>
public class OptionsTests : Scene {

	[Fact]
	public void OptionScreenTogglesSoundsRoofsAndCarSet() {
		// With nothing saved, the bleeper, squeal and adaptive images all start in the on state.
		NZoptionscreen options = Wired<NZoptionscreen>();
		Host.Step();
		Assert.True(options.imageon.activeSelf);
		Assert.True(options.squealimageon.activeSelf);
		Assert.True(options.adaptiveimageon.activeSelf);

		// One addon sets the bleeper to 2 and shows its off image. After squeal twice and another
		// addon it reaches 3 with the on image again, so this screen counts upward instead of
		// going back to 1 as PositionBleeper does.
		options.addon();
		options.squeal();
		Host.Step();
		Assert.Equal(2f, PlayerPrefs.GetFloat("bleeper"));
		Assert.True(options.imageoff.activeSelf);
		Assert.False(options.imageon.activeSelf);
		Assert.True(options.squealimageoff.activeSelf);

		// The second squeal stores 1 in squeal.
		options.squeal();
		Assert.Equal(1f, PlayerPrefs.GetFloat("squeal"));
		options.addon();
		Host.Step(2);
		Assert.Equal(3f, PlayerPrefs.GetFloat("bleeper"));
		Assert.True(options.imageon.activeSelf);

		// adaptiveadd alternates. One call shows the off image, and the next, after two steps,
		// shows the on image.
		options.adaptiveadd();
		Host.Step();
		Assert.True(options.adaptiveimageoff.activeSelf);
		options.adaptiveadd();
		Host.Step(2);
		Assert.True(options.adaptiveimageon.activeSelf);

		// orcroof stores 4 as championroof and carset2 stores 2 as carset, both without a step.
		options.orcroof();
		Assert.Equal(4, PlayerPrefs.GetInt("championroof"));
		options.carset2();
		Assert.Equal(2f, PlayerPrefs.GetFloat("carset"));
	}

	[Fact]
	public void OptionScreenUnlocksRoofsOfTitlesWon() {
		// Only the British title is won, so after a step its roof button is enabled while ORC
		// stays disabled.
		PlayerPrefs.SetInt("currentbritish", 1);
		NZoptionscreen options = Wired<NZoptionscreen>();
		options.british.interactable = false;
		options.orc.interactable = false;
		Host.Step();
		Assert.True(options.british.interactable);
		Assert.False(options.orc.interactable);
	}

	[Fact]
	public void LevelStepsStayBetweenPointThreeAndOne() {
		NZoptionscreen options = Wired<NZoptionscreen>();
		Host.Step();
		// Level starts at 0.3 and downlevel cannot go lower. Ten uplevel calls reach 1.0 after
		// seven steps of 0.1, and the last three are held at 1.0.
		Assert.Equal("0.3", options.levelnum.text);
		options.downlevel();
		Assert.Equal("0.3", options.levelnum.text);
		Host.Step();
		Assert.Equal("Rookie", options.leveltxt.text);

		for (int i = 0; i < 10; i++) options.uplevel();
		Assert.Equal("1.0", options.levelnum.text);
		// setlevel asks for confirmation first. continuethesame closes the prompt and returns to
		// all options.
		options.setlevel();
		Assert.True(options.deletestatslevels.activeSelf);
		options.continuethesame();
		Assert.False(options.deletestatslevels.activeSelf);
		Assert.True(options.alloptions.activeSelf);
	}

	[Fact]
	public void ConfirmingANewLevelWipesStatsButKeepsSettingsAndPurchases() {
		// The options scene is loaded so the reload after confirming can be seen. One uplevel
		// takes 0.3 to 0.4. deletestatschangelevel deletes race progress but keeps the new level,
		// the font size and name offset just set, and the purchase key, then reloads options on
		// the next step.
		Host.Load("options");
		PlayerPrefs.SetInt("inapp2_6_12_16", 1);
		PlayerPrefs.SetInt("racenumberloon1", 4);
		NZoptionscreen options = Wired<NZoptionscreen>();
		Host.Step();
		options.uplevel();
		options.upsize();
		options.moveleftname();
		options.deletestatschangelevel();
		Assert.False(PlayerPrefs.HasKey("racenumberloon1"));
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("level"), 3);
		Assert.Equal(15, PlayerPrefs.GetInt("fontsize"));
		Assert.Equal(1, PlayerPrefs.GetInt("movename"));
		Assert.Equal(1, PlayerPrefs.GetInt("inapp2_6_12_16"));
		Host.Step();
		Assert.Equal("options", Host.LoadedScene);
	}

	[Fact]
	public void FontSizeStaysBetweenTenAndFifty() {
		// 50 is the upper bound, so upsize leaves it there. 10 is the lower bound, so downsize
		// leaves the text at "10.0".
		PlayerPrefs.SetInt("fontsize", 50);
		NZoptionscreen options = Wired<NZoptionscreen>();
		Host.Step();
		options.upsize();
		Assert.Equal(50, PlayerPrefs.GetInt("fontsize"));
		PlayerPrefs.SetInt("fontsize", 10);
		Host.Reset();
		PlayerPrefs.SetInt("fontsize", 10);
		options = Wired<NZoptionscreen>();
		Host.Step();
		options.downsize();
		Host.Step();
		Assert.Equal("10.0", options.fontsizetext.text);
	}

	[Fact]
	public void LoonOptionsPickALevelAndConfirm() {
		Host.Load("options");
		loonoptionscreen options = Wired<loonoptionscreen>();
		// hard asks for confirmation. Confirming stores level 3 and sets the full-game key to 1.
		Host.Step();
		options.hard();
		Assert.True(options.deletestatslevels.activeSelf);
		options.deletestatschangelevel();
		Assert.Equal(3f, PlayerPrefs.GetFloat("level"));
		Assert.Equal(1, PlayerPrefs.GetInt("fullgame16_11_2016"));
	}

	[Fact]
	public void PositionBleeperCyclesOnAndOffAndSavesFrequency() {
		// PositionBleeper toggles between 1 with the on image and 2 with the off image. high
		// stores 2 in howoften.
		PositionBleeper bleeper = Wired<PositionBleeper>();
		Host.Step();
		Assert.True(bleeper.imageon.activeSelf);
		bleeper.addon();
		Assert.Equal(2f, PlayerPrefs.GetFloat("bleeper"));
		Assert.True(bleeper.imageoff.activeSelf);
		bleeper.addon();
		Assert.Equal(1f, PlayerPrefs.GetFloat("bleeper"));
		Assert.True(bleeper.imageon.activeSelf);
		bleeper.high();
		Assert.Equal(2, PlayerPrefs.GetInt("howoften"));
	}

	[Fact]
	public void GraphicsSliderSetsAndSavesTheQualityLevel() {
		// Saved level 2 is applied at start. The two increase methods each add one, reaching 4 and
		// saving it. Three more stop at 5, the slider's maxValue.
		PlayerPrefs.SetInt("GraphicsQualityLevel", 2);
		GameObject go = Obj("GraphicsSlider");
		go.AddComponent<Slider>().maxValue = 5;
		graphicsScript graphics = go.AddComponent<graphicsScript>();
		Host.Step();
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		graphics.increaseSliderValue();
		graphics.increaseSliderValuebutton();
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.Equal(4, PlayerPrefs.GetInt("GraphicsQualityLevel"));
		for (int i = 0; i < 3; i++) graphics.increaseSliderValue();
		Assert.Equal(5, PlayerPrefs.GetInt("GraphicsQualityLevel"));
	}

	[Fact]
	public void DisplaySettingsApplySavedSizesOffsetsAndScreen() {
		// Saved font size 20 is applied to the label, and movepoints 15 shifts the points button
		// from x 100 to 85. Ten steps let the camera, screen, frame-rate and fps components act:
		// field of view 22, screensize 1, 50 frames per second and a single fps label.
		PlayerPrefs.SetInt("fontsize", 20);
		PlayerPrefs.SetInt("movepoints", 15);
		Text label = On<Text>("Label");
		label.gameObject.AddComponent<ChangeFontSize>();
		MoveUIbutton points = On<MoveUIbutton>("Points", m => m.points = true);
		points.transform.position = new Vector3(100, 0, 0);
		Camera camera = On<Camera>("Main Camera");
		camera.tag = "MainCamera";
		On<ScreenResoultion>("Screen");
		On<TargetFrameRate>("Frames");
		On<fpsdisplay>("Fps");
		Host.Step(10);
		Assert.Equal(20, label.fontSize);
		Assert.Equal(85, points.transform.position.x);
		Assert.Equal(22, camera.fieldOfView);
		Assert.Equal(1, PlayerPrefs.GetInt("screensize"));
		Assert.Equal(50, Application.targetFrameRate);
		Assert.Matches(@"^\d+\.\d ms \(\d+ fps\)$", Host.Labels.Single());
	}

	static Material[] Materials(int count) {
		// Materials are named livery0 onward, so an asserted name gives the chosen index.
		return Enumerable.Range(0, count).Select(i => new Material { name = "livery" + i }).ToArray();
	}

	[Fact]
	public void GarageLiveryPaintsTheCarAndPicksItsBody() {
		GameObject garage = Obj("Garage");
		garage.AddComponent<Renderer>();
		ChangeLiverySaloon livery = Fill(garage.AddComponent<ChangeLiverySaloon>());
		livery.materials = Materials(30);
		// inview and outview are where a car body is moved when it is shown or hidden. At start,
		// cartype 0 puts mondeocar in view at x 0.
		livery.inview.position = new Vector3(0, 0, 0);
		livery.outview.position = new Vector3(50, 0, 0);
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("cartype"));
		Assert.Equal(0, livery.mondeocar.position.x);

		// Four steps right reach livery 4, with livery4 on rrcs. They also switch cartype to 1,
		// which moves sapphirecar into view and mondeocar out to x 50.
		for (int i = 0; i < 4; i++) livery.rightlivery();
		Host.Step();
		Assert.Equal("livery4", livery.rrcs.sharedMaterial.name);
		Assert.Equal(4, PlayerPrefs.GetInt("livery"));
		Assert.Equal(1, PlayerPrefs.GetInt("cartype"));
		Assert.Equal(0, livery.sapphirecar.position.x);
		Assert.Equal(50, livery.mondeocar.position.x);

		// Six steps left from 4 stop at 0 rather than going negative.
		for (int i = 0; i < 6; i++) livery.leftlivery();
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("livery"));
	}

	[Fact]
	public void BoughtLiveriesNeedThePurchase() {
		// Starting at 28, five steps right stop at 29 without the purchase. Once the in-app key is
		// set and a step runs, they go on to 32 and the bss renderer shows livery2.
		PlayerPrefs.SetInt("livery", 28);
		GameObject garage = Obj("Garage");
		garage.AddComponent<Renderer>();
		ChangeLiverySaloon livery = Fill(garage.AddComponent<ChangeLiverySaloon>());
		livery.materials = Materials(30);
		Host.Step();
		for (int i = 0; i < 5; i++) livery.rightlivery();
		Host.Step();
		Assert.Equal(29, PlayerPrefs.GetInt("livery"));

		PlayerPrefs.SetInt("inapp1_05_12_2016", 1);
		Host.Step();
		for (int i = 0; i < 5; i++) livery.rightlivery();
		Host.Step();
		Assert.Equal(32, PlayerPrefs.GetInt("livery"));
		Assert.Equal("livery2", livery.bss.sharedMaterial.name);
	}

	[Fact]
	public void RebelLiveryWrapsRoundFifteen() {
		GameObject garage = Obj("Garage");
		garage.AddComponent<Renderer>();
		RebelSelection rebel = Fill(garage.AddComponent<RebelSelection>());
		// With ten materials, one step left from 0 wraps to livery 14 and the inside renderer
		// shows livery4. One step right from 14 wraps back to 0.
		rebel.materials = Materials(10);
		Host.Step();
		rebel.leftlivery();
		Host.Step();
		Assert.Equal(14, PlayerPrefs.GetInt("livery"));
		Assert.Equal("livery4", rebel.rendinside.sharedMaterial.name);
		rebel.rightlivery();
		Host.Step();
		Assert.Equal(0, rebel.livery);
	}

	[Fact]
	public void RaceCarWearsTheSavedLivery() {
		// Livery 12, liveryv 3 and cartype 1 are read by three car components. The loon car picks
		// its sapphire body and shows livery2 on bwoa, and the player skin shows livery4 on
		// rendchas. With volvo set, YourLivery follows liveryv and shows livery3. The front wheel
		// moves to the moveto position.
		PlayerPrefs.SetInt("livery", 12);
		PlayerPrefs.SetInt("liveryv", 3);
		PlayerPrefs.SetInt("cartype", 1);
		GameObject car = Obj("playerloon");
		car.AddComponent<Renderer>();
		NZvsLoonLivery loon = Fill(car.AddComponent<NZvsLoonLivery>());
		loon.materials = Materials(10);
		GameObject rebel = Obj("rebel");
		rebel.AddComponent<Renderer>();
		playersSkin skin = Fill(rebel.AddComponent<playersSkin>());
		skin.materials = Materials(8);
		GameObject volvo = Obj("volvo");
		Renderer volvoBody = volvo.AddComponent<Renderer>();
		YourLivery your = volvo.AddComponent<YourLivery>();
		your.volvo = true;
		your.materials = Materials(4);
		MoveFrontWheels wheels = Wired<MoveFrontWheels>();
		wheels.moveto.position = new Vector3(0, 0, 1.2f);
		Host.Step();
		Assert.True(loon.sapphire);
		Assert.Equal("livery2", loon.bwoa.sharedMaterial.name);
		Assert.Equal("livery4", skin.rendchas.sharedMaterial.name);
		Assert.Equal("livery3", volvoBody.sharedMaterial.name);
		Assert.Equal(1.2f, wheels.wheel.position.z);
	}
}
