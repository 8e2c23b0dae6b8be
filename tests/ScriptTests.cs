/*
 * Checks the game's scripts against the scene Scene.Build wires, with a fresh scene and no stored
 * prefs for each test, since xUnit makes a new instance per test. Tests move time with Host.Frame,
 * press keys through it, call script methods directly and fire trigger entries with Enter. They
 * then read which objects are active, the time scale, the car volume, the level asked and the
 * stored Desert flag. Frame lengths are chosen to bracket each script's wait, one frame just short
 * of it and the next reaching it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time, each on a new scene with no stored prefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests {
	readonly Dictionary<string, GameObject> scene;

	public ScriptTests() {
		// Deleted before Build, so scripts that read prefs at start see defaults; a stored unlock
		// from an earlier test would already switch lok off.
		File.Delete(PlayerPrefs.file);
		scene = Scene.Build();
	}

	T Script<T>() => scene["game"].GetComponent<T>();

	bool On(string name) => scene[name].activeSelf;

	float Volume => scene["car"].GetComponent<AudioSource>().volume;

	void Enter(string collider) {
		scene["game"].SendMessage("OnTriggerEnter", new GameObject(collider).AddComponent<Collider>());
	}

	[Fact]
	public void EscapePausesOnceAModeHasLoadedAndResumeUndoesIt() {
		Host.Frame(0, KeyCode.Escape);
		// Escape before any mode has loaded is expected to leave the menu off.
		Assert.False(On("menuUi"));
		Script<suvSelectionMenu>().startGameFreeMode();
		// Five seconds let the mode's loading wait run out.
		Host.Frame(5);
		Host.Frame(0, KeyCode.Escape);
		Assert.Equal((0f, true, true, 0f), (Volume, On("menuUi"), On("pauseImage"), Time.timeScale));
		Script<ApplicationManager>().resume();
		Assert.Equal((1f, false, false, 1f), (Volume, On("menuUi"), On("pauseImage"), Time.timeScale));
		Script<AppManager>().pause();
		Assert.Equal(0, Time.timeScale);
		Script<AppManager>().resume();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ScriptsAskForTheirLevels() {
		var app = Script<ApplicationManager>();
		app.pause();
		app.newGame();
		Assert.Equal(("suv", 1f), (Application.levelAsked, Time.timeScale));
		app.pause();
		app.FreeModeGame();
		Assert.Equal(("freeMode", 1f), (Application.levelAsked, Time.timeScale));
		app.restart();
		Assert.Equal("suv", Application.levelAsked);
		app.restart2();
		Assert.Equal("3", Application.levelAsked);
		app.pause();
		app.NextScene(2);
		Assert.Equal(("2", false, true, 1f), (Application.levelAsked, On("menuUi"), On("loadingImage"), Time.timeScale));
		app.pause();
		// Switched off by hand after NextScene turned it on, so the check below shows mainMenu
		// switching it on again.
		scene["loadingImage"].SetActive(false);
		app.mainMenu();
		Assert.Equal(("Menu 3D", false, true, 1f), (Application.levelAsked, On("menuUi"), On("loadingImage"), Time.timeScale));
		Script<AppManager>().pause();
		Script<AppManager>().newGame();
		Assert.Equal(("suv", 1f), (Application.levelAsked, Time.timeScale));
		Script<AppManager>().pause();
		Script<AppManager>().mainMenu();
		Assert.Equal(("Menu 3D", 1f), (Application.levelAsked, Time.timeScale));
		app.Quit();
		Assert.True(Application.quit);
	}

	[Fact]
	public void SuvMenuReturnsToMenusAfterItsWait() {
		var menu = Script<suvSelectionMenu>();
		menu.returnMainMenu();
		Assert.True(On("loadingImage"));
		// 1.5 then 0.5 brackets a two-second wait, since a coroutine fires once its remaining wait
		// reaches zero or less.
		Host.Frame(1.5f);
		Assert.Null(Application.levelAsked);
		Host.Frame(0.5f);
		Assert.Equal("0", Application.levelAsked);
		menu.returnRangeMenu();
		Host.Frame(1);
		Assert.Equal("2", Application.levelAsked);
	}

	[Theory]
	[InlineData("startGameRace", "gui endrace1 endrace2 car1 car2 car3 kamera startTimer")]
	[InlineData("startGameFreeMode", "gui kamera fixcar")]
	[InlineData("startGameCheckPoint", "gui CheckPoints kamera fixcar")]
	public void GameModeSwitchesOnItsObjectsAfterFiveSeconds(string mode, string objects) {
		// Calls the mode's public method, taken by name from the inline data.
		typeof(suvSelectionMenu).GetMethod(mode).Invoke(Script<suvSelectionMenu>(), null);
		Assert.True(On("loadingImage"));
		// Just short of five seconds, so nothing is switched on yet.
		Host.Frame(4.5f);
		Assert.False(On("gui"));
		Host.Frame(0.5f);
		Assert.All(objects.Split(' '), name => Assert.True(On(name), name));
		Assert.False(On("loadingImage"));
		Assert.True(scene["isgamepaused"].GetComponent<isGamePause>().enabled);
		Assert.Equal(mode == "startGameRace", scene["startCounting"].GetComponent<lapTimer>().enabled);
	}

	[Fact]
	public void ActivatorSwitchesTargetsOnAfterItsDelay() {
		// Build's zero-second frame started the activator, so its delay lies past 2 seconds and
		// within 2.5.
		Host.Frame(2);
		Assert.False(On("targets"));
		Host.Frame(0.5f);
		Assert.True(On("targets"));
	}

	[Fact]
	public void EnableTerrainSwitchesItAllOn() {
		Script<terrainMenu>().enableTerrain();
		Assert.All(new[] { "terr", "Rocks", "water", "houses", "animals" }, name => Assert.True(On(name), name));
	}

	[Fact]
	public void RepairClearsBlendShapesZeroToTen() {
		var body = scene["body"].GetComponent<SkinnedMeshRenderer>();
		for (var i = 0; i <= 10; i++)
			body.SetBlendShapeWeight(i, 100);
		Script<undeforCar>().car2();
		for (var i = 0; i <= 10; i++)
			Assert.Equal(0, body.GetBlendShapeWeight(i));
	}

	[Fact]
	public void CleanFinishWithinTimeUnlocksTheDesert() {
		Assert.True(On("lok"));
		// 130 seconds still counts as in time; the 131 case below shows msg3 instead.
		Host.Frame(130);
		Enter("body");
		Assert.True(On("msg"));
		Host.Frame(3);
		Assert.Equal(0, PlayerPrefs.GetInt("Desert locked", 1));
		Assert.False(On("msg") || On("lok") || On("hideFinishRace") || On("hideFinishRace2"));
	}

	/// <summary>
	/// The cases are a damaged shape, a late finish, a non-body collider and the ai switched off.
	/// </summary>
	[Theory]
	[InlineData("body", true, 10, 0, "msg2")]
	[InlineData("body", true, null, 131, "msg3")]
	[InlineData("wheel", true, null, 0, null)]
	[InlineData("body", false, null, 0, null)]
	public void OtherFinishesLeaveTheDesertLocked(string collider, bool aiEnabled, int? damaged, float seconds, string shown) {
		scene["ai"].GetComponent<GeniusThinkingScript>().enabled = aiEnabled;
		if (damaged is int index)
			scene["body"].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(index, 100);
		Host.Frame(seconds);
		Enter(collider);
		Assert.All(new[] { "msg", "msg2", "msg3" }, name => Assert.Equal(name == shown, On(name)));
		Host.Frame(3);
		// With no message expected, msg is checked to stay off.
		Assert.False(On(shown ?? "msg"));
		Assert.Equal(1, PlayerPrefs.GetInt("Desert locked", 1));
		Assert.True(On("lok") && On("hideFinishRace"));
	}

	// The rules the jobs rest on.
	[Fact]
	public void NoTimePassesWhilePaused() {
		Script<AppManager>().pause();
		Script<suvSelectionMenu>().startGameRace();
		// The time scale is 0 while paused, so this frame's deltaTime is 0 and no wait counts
		// down.
		Host.Frame(200);
		Assert.False(On("gui") || On("targets"));
		Script<AppManager>().resume();
		// No time has counted since Build, so the entry is expected to be a clean, in-time finish.
		Enter("body");
		Assert.True(On("msg"));
	}

	[Fact]
	public void StoredUnlockIsReadAtTheNextStart() {
		Enter("body");
		Host.Frame(3);
		// Host.Reset clears the engine side but not the prefs file, so the new scene's scripts
		// read the stored unlock.
		var next = Scene.Build();
		Assert.False(next["lok"].activeSelf || next["hideFinishRace"].activeSelf || next["hideFinishRace2"].activeSelf);
	}
}
