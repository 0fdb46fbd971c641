/*
 * Tests drive the menu scene through the HostTest harness. Play loads a scene with space-separated
 * saved key=value settings and a list of commands, and Type sends more commands; both return the
 * printed output. Each test then checks saved keys through Key, and checks object activity,
 * positions and labels in the scene. Waits in the command lists let tweens and slides finish
 * before positions are asserted.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	/// <summary>
	/// The controller is looked up again on every access, so it stays valid after a later Play
	/// reloads the scene.
	/// </summary>
	static MenuController Menu { get { return Object("MenuController").GetComponent<MenuController>(); } }

	[Fact]
	public void MenuOpensAndSeedsMissingKeys ()
	{
		// An empty settings string starts from no saved keys, so every default the menu writes can
		// be checked.
		Play("Menu", "");
		foreach (string key in new[] { "removeAds", "Points", "unlockedRapture", "unlockedM16", "unlockedShotGun", "unlockedGrenade", "MedicKits" })
			Assert.Equal(0, Key(key));
		for (int stage = 1; stage <= 7; stage++) Assert.Equal(1, Key("unloackedLevelsStage0" + stage));
		Assert.Equal(1, Key("MapOn"));
		// Stored sensitivity is ten times the slider value, so a saved 2 shows the slider at 0.2.
		Assert.Equal(2f, PlayerPrefs.GetFloat("RotationSenstibity"));
		Assert.Equal(0.2f, Menu.rotationSenstivitySlider.value);
		Assert.Equal("0", Text("PointsLabel"));
		Assert.True(Active("RemoveAdsButton"));
		Assert.True(Active("Map01On"));
		Assert.False(Active("Map01Off"));
		AudioSource music = Object("SoundController").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("MenuMusic", music.clip.name);
	}

	[Fact]
	public void MenuShowsSavedProgressPointsAndOwnedWeapons ()
	{
		// The saved sensitivity of 5.0 shows the slider at 0.5, the same one-tenth rule as the
		// default case.
		Play("Menu", "Points=750 unloackedLevelsStage02=3 unlockedM16=1 removeAds=1 MapOn=0 RotationSenstibity=5.0");
		Assert.Equal("750", Text("PointsLabel"));
		Assert.False(Active("RemoveAdsButton"));
		// With stage 2 saved at 3, the first two of its four lock sprites are hidden. Stage 1
		// keeps its default of 1, so all its locks stay visible.
		Assert.Equal(new[] { false, false, true, true }, Menu.lockSpritesLevels02.Select(l => l.activeSelf));
		Assert.All(Menu.lockSpritesLevels01, l => Assert.True(l.activeSelf));
		Assert.True(Menu.weapon02Labels[0].activeSelf);
		Assert.False(Menu.weapon02Labels[1].activeSelf);
		Assert.False(Menu.weapon01Labels[0].activeSelf);
		Assert.False(Menu.map01On.activeSelf);
		Assert.True(Menu.map02On.activeSelf);
		Assert.Equal(0.5f, Menu.rotationSenstivitySlider.value);
	}

	[Fact]
	public void StageListSlidesInAndBackGoesOneScreenBack ()
	{
		// The 1.5 second wait lets the stage list and the first mission panel slide to the origin.
		Play("Menu", "", "playMethod", "wait 1.5");
		Assert.True(Active("LevelsPanel"));
		Assert.Equal(Vector3.zero, Object("LevelsPanel").transform.localPosition);
		Assert.Equal(Vector3.zero, Object("MissionsPanel01").transform.localPosition);
		// A picked stage's mission list: Back returns to the stage list.
		Type("levelmethod 3", "wait 1.5", "backButton", "wait 1.5");
		Assert.False(Active("MissionsPanel03"));
		Assert.True(Active("LevelsPanel"));
		// Escape on the stage list returns to the main menu, where the logo sits back at the
		// origin.
		Type("key Escape", "wait 2");
		Assert.False(Active("LevelsPanel"));
		Assert.Equal(Vector3.zero, Object("Logo").transform.localPosition);
		// On the main menu the back button opens the quit prompt instead of moving to another
		// screen.
		Type("backButton");
		Assert.True(Active("QuitPanel"));
		Assert.False(Active("MenuPanel"));
	}

	[Fact]
	public void StagesArePickedAndPagedWithTheirMissionPanels ()
	{
		Play("Menu", "", "playMethod", "wait 1.5", "levelmethod 4", "wait 1.5");
		Assert.Equal(Vector3.zero, Object("MissionsPanel04").transform.localPosition);
		// Mission panels that are not picked are parked at x 1500.
		Assert.Equal(1500f, Object("MissionsPanel01").transform.localPosition.x);
		SpringPanel spring = Object("LevelsScrollView").GetComponent<SpringPanel>();
		Type("nextMethod", "wait 1.5");
		// One page forward from the first page moves the scroll view's spring target from -242 to
		// -725. The view itself reaches that position within the wait.
		Assert.Equal(-725f, spring.target.x);
		Assert.Equal(-725f, spring.transform.localPosition.x);
		Assert.Equal(Vector3.zero, Object("MissionsPanel02").transform.localPosition);
		Assert.Equal(1500f, Object("MissionsPanel04").transform.localPosition.x);
		// Back to the first page; there, previous does nothing.
		Type("previousMethod", "wait 1.5", "previousMethod", "wait 1.5");
		Assert.Equal(-242f, spring.target.x);
		Assert.Equal(Vector3.zero, Object("MissionsPanel01").transform.localPosition);
		Assert.Equal(1500f, Object("MissionsPanel02").transform.localPosition.x);
		// Next goes by the page in view, not by the stage picked last.
		Type("nextMethod", "wait 1.5", "nextMethod", "wait 1.5", "levelmethod 2", "wait 1.5", "nextMethod", "wait 1.5");
		Assert.Equal(-1670f, spring.target.x);
		Assert.Equal(Vector3.zero, Object("MissionsPanel04").transform.localPosition);
	}

	[Fact]
	public void OnlyUnlockedMissionsLaunchTheirStage ()
	{
		// Stage 7 is saved at 2, so mission 3 is locked and picking it keeps the Menu scene and
		// writes no currentLevel.
		Play("Menu", "unloackedLevelsStage07=2", "playMethod", "wait 1", "levelMissionsMethod07 3", "wait 1.5");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.False(PlayerPrefs.HasKey("currentLevel"));
		// The scene load comes after a delay, which is why the test waits 1.1 seconds before
		// checking the output.
		string printed = Type("levelMissionsMethod07 2", "wait 1.1");
		Assert.Contains("scene GamePlayRegion07new 1", printed);
		Assert.Equal(2, Key("currentLevel"));
		// Launching a stage sets its own isFromStage flag and leaves the flags of the other stages
		// at 0.
		Assert.Equal(1, Key("isFromStage07"));
		Assert.Equal(0, Key("isFromStage01"));
	}

	[Fact]
	public void QuitPromptQuitsOrReturnsToTheMenu ()
	{
		Play("Menu", "", "backButton", "noMethon");
		Assert.False(Active("QuitPanel"));
		Assert.True(Active("MenuPanel"));
		// Escape reopens the quit prompt, and yesMethod prints quit and sets the engine's quit
		// flag.
		Assert.Contains("quit", Type("key Escape", "yesMethod"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SettingsSaveSensitivityAndMap ()
	{
		Play("Menu", "", "settingMethod", "wait 1");
		Assert.True(Active("SettingsPanel"));
		Type("slider SensitivitySlider 0.35", "mapSettingMethod");
		// Slider 0.35 is saved as sensitivity 3.5, ten times the slider value. The comparison
		// allows four decimal places.
		Assert.Equal(3.5f, PlayerPrefs.GetFloat("RotationSenstibity"), 4);
		Assert.Equal(0, Key("MapOn"));
		Assert.True(Active("Map01Off"));
		Assert.False(Active("Map01On"));
		Assert.True(Active("Map02On"));
		// Toggling the map a second time restores MapOn to 1, and settingMethod closes the
		// settings panel it opened.
		Type("mapSettingMethod", "settingMethod", "wait 1");
		Assert.Equal(1, Key("MapOn"));
		Assert.True(Active("Map01On"));
		Assert.False(Active("SettingsPanel"));
	}

	[Fact]
	public void WeaponIsBoughtWithEnoughPointsOnly ()
	{
		// Starting from 1200 points, buying weapon 3 leaves 200 points, so it costs 1000.
		Play("Menu", "Points=1200", "storeButtonMethod", "wait 1", "weaponsStoreMethod 3");
		Assert.Equal(200, Key("Points"));
		Assert.Equal("200", Text("PointsLabel"));
		Assert.Equal(1, Key("unlockedM16"));
		Assert.True(Menu.weapon02Labels[0].activeSelf);
		Assert.False(Menu.weapon02Labels[1].activeSelf);
		// With only 200 points left, weapon 2 is refused with the pop-up, and neither points nor
		// unlocks change.
		Type("weaponsStoreMethod 2");
		Assert.True(Active("PopUp"));
		Assert.Equal(0, Key("unlockedRapture"));
		Assert.Equal(200, Key("Points"));
		Type("closePopUp", "backToMenuFromStore", "wait 1");
		Assert.False(Active("PopUp"));
		Assert.False(Active("StorePanel"));
	}

	[Fact]
	public void MedicKitsAreBoughtWithEnoughPointsOnly ()
	{
		// Kit packs 2 and 1 together add 4 kits and use all 7500 points, so pack 3 with 0 points
		// only shows the pop-up.
		Play("Menu", "Points=7500", "storeButtonMethod", "wait 1", "medicKitMethod 2", "medicKitMethod 1");
		Assert.Equal(4, Key("MedicKits"));
		Assert.Equal(0, Key("Points"));
		Assert.False(Active("PopUp"));
		Type("medicKitMethod 3");
		Assert.True(Active("PopUp"));
		Assert.Equal(4, Key("MedicKits"));
	}

	[Fact]
	public void GetCoinsPanelOpensAndGoesBack ()
	{
		Play("Menu", "", "storeButtonMethod", "wait 1", "getCoinsMethod", "wait 1");
		Assert.True(Active("PurchaseCoinsPanel"));
		Assert.False(Active("GetCoinsButton"));
		Type("backToStoreFromPurchase", "wait 1");
		Assert.False(Active("PurchaseCoinsPanel"));
		Assert.True(Active("GetCoinsButton"));
	}

	[Fact]
	public void LinksOpenAndTheCameraTweens ()
	{
		string printed = Play("Menu", "", "moreGameMethod", "moreGamesMethod", "rateUsMethod", "backToRegionMethod", "wait 1.2");
		// Both moreGameMethod and moreGamesMethod open the more-games link, so it is printed
		// twice.
		Assert.Equal(2, Regex.Matches(printed, "open URL " + Links.MORE_GAMES).Count);
		Assert.Contains("open URL " + Links.GOOGLE_PLAY, printed);
		Assert.Equal(2000f, Object("CameraUI").transform.localPosition.x);
		// After the camera tween finishes at x 2000, its TweenPosition component is gone.
		Assert.Null(Object("CameraUI").GetComponent<TweenPosition>());
	}

	[Fact]
	public void SoundStartsFromSavedSettingsOrDefaults ()
	{
		Play("Menu", "enableSound=0 SoundVolume=0.4");
		AudioSource[] sources = Object("SoundController").GetComponents<AudioSource>();
		Assert.All(sources, s => { Assert.True(s.mute); Assert.Equal(0.4f, s.volume); });
		Assert.True(sources[0].isPlaying && sources[0].loop);
		Assert.Equal(0.4f, Object("SoundSlider").GetComponent<UISlider>().value);
		// With sound off, the SoundOn sprite is moved out to x -3000 and SoundOff sits at 0.
		Assert.Equal(-3000f, Object("SoundOn").transform.localPosition.x);
		Assert.Equal(0f, Object("SoundOff").transform.localPosition.x);
		// Replaying with no saved keys writes the defaults: sound enabled and volume 1.
		Play("Menu", "");
		Assert.Equal(1, Key("enableSound"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.All(Object("SoundController").GetComponents<AudioSource>(), s => Assert.False(s.mute));
	}

	[Fact]
	public void EachTapFlipsTheSoundAndTheSliderSetsTheVolume ()
	{
		Play("Menu", "", "soundMethod");
		AudioSource[] sources = Object("SoundController").GetComponents<AudioSource>();
		Assert.Equal(0, Key("enableSound"));
		Assert.All(sources, s => Assert.True(s.mute));
		Assert.Equal(0f, Object("SoundOff").transform.localPosition.x);
		Type("soundMethod", "slider SoundSlider 0.3");
		Assert.Equal(1, Key("enableSound"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.All(sources, s => { Assert.False(s.mute); Assert.Equal(0.3f, s.volume); });
		Type("settingMethod");
		// The second audio source plays the click one-shots at the same volume as the music
		// source.
		Assert.Equal("ButtonClick", sources[1].oneShot.name);
		Assert.Equal(0.3f, sources[1].volume);
		Type("playMethod");
		Assert.Equal("BulletClick", sources[1].oneShot.name);
	}
}
