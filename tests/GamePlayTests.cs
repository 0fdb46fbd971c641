/*
 * Checks the gameplay, pause and results scenes end to end. Each test starts a scene through
 * HostTest.Play with only the listed saved keys, then types host commands: shoot, wait, click and
 * the button method names. It then inspects scene objects, label texts and saved keys. Play resets
 * the engine and clears every key first, so no test sees another's state, while later commands
 * within one test see every earlier effect.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : HostTest
{
	/// <summary>
	/// Objects without an EnemyController give null and are dropped, so the array holds only the
	/// live enemies of the current scene.
	/// </summary>
	static EnemyController[] Enemies ()
	{
		return Engine.scene.Select(o => o.GetComponent<EnemyController>()).Where(e => e != null).ToArray();
	}

	/// <summary>
	/// Read afresh at each use, so after a restart it reflects the new scene's player.
	/// </summary>
	static float MaxHealth { get { return Object("PlayerController").GetComponent<vp_FPPlayerDamageHandler>().MaxHealth; } }

	[Fact]
	public void SoundHandlerTakesTheSavedMuteAndVolume ()
	{
		// SoundVolume=0.6 holds a dot, so Play saves it as a float key; enableSound=0 is saved as
		// an int.
		Play("GamePlayRegion01", "currentLevel=1 enableSound=0 SoundVolume=0.6");
		AudioSource source = Object("GunSound").GetComponent<AudioSource>();
		Assert.True(source.mute);
		Assert.Equal(0.6f, source.volume);
	}

	[Fact]
	public void LoadingLoadsTheStageThatLaunched ()
	{
		string printed = Play("Loading", "isFromStage05=1 currentLevel=1");
		// Checks both the printed load line and the scene that is actually current afterwards.
		Assert.Contains("scene GamePlayRegion05new", printed);
		Assert.Equal("GamePlayRegion05new", Engine.sceneName);
	}

	[Fact]
	public void LevelStartsFromTheSavedLevelKitsAndWeapons ()
	{
		Play("GamePlayRegion01", "currentLevel=3 isFromStage01=1 MedicKits=2 MapOn=0 unlockedM16=1");
		Assert.Equal(30f, MaxHealth);
		Assert.False(Active("RadarCameraMasked"));
		// The label counts kills against the goal: none yet out of 16, while 13 soldiers are in
		// the first wave.
		Assert.Equal("0 / 16", Text("EnemiesCountLabel"));
		Assert.Equal(13, Enemies().Count(e => e.name.StartsWith("Soldier")));
		Assert.Equal(new Vector3(0f, 0f, 1f), Object("PlayerController").transform.position);
		Assert.Equal(new Vector3(0f, 0f, 1f), Object("M16(Clone)").transform.position);
		Assert.DoesNotContain(Engine.scene, o => o.name == "Rapture(Clone)");
		Assert.False(Object("SoundController").GetComponent<AudioSource>().isPlaying);
		// After just over five seconds every object whose name starts with PlayerPosition is
		// expected to be gone.
		Type("wait 5.1");
		Assert.DoesNotContain(Engine.scene, o => o.name.StartsWith("PlayerPosition"));
		// A replay keeps the same health; an even level brings the second pack.
		PlayerPrefs.SetInt("currentLevel", 2);
		Type("restartMethod", "wait 0.1");
		Assert.Equal(30f, MaxHealth);
		Assert.Equal(13, Enemies().Count(e => e.name.StartsWith("Commando")));
	}

	[Fact]
	public void KillsScoreBringTheNextWaveAndWinTheMission ()
	{
		Play("GamePlayRegion01", "currentLevel=2");
		Assert.Equal(13, Enemies().Length);
		// Types shoot thirteen times, one per enemy in the first wave.
		Type(Enumerable.Repeat("shoot", 13).ToArray());
		// The next wave holds only what is left of the goal of 14.
		Assert.Single(Enemies());
		Assert.Equal("13 / 14", Text("EnemiesCountLabel"));
		// 13 kills give 1300, that is 100 per kill, with one ScorePopup clone per kill.
		Assert.Equal("1300", Text("ScoreLabel"));
		Assert.Equal(1300, Key("Score"));
		Assert.Equal(13, Engine.scene.Count(o => o.name == "ScorePopup(Clone)"));
		// The fourteenth kill reaches the goal: missionComplete is saved within 1.9 s, but the
		// scene only changes to GameOver between 1.9 and 2.1 s.
		Type("shoot", "wait 1.9");
		Assert.Equal(1, Key("missionComplete"));
		Assert.Equal("GamePlayRegion01", Engine.sceneName);
		Type("wait 0.2");
		Assert.Equal("GameOver", Engine.sceneName);
	}

	[Fact]
	public void EnemyFireLowersTheHealthBarUntilTheMissionIsLost ()
	{
		// The mission before scored 1200; this one scores nothing.
		Play("GamePlayRegion01", "currentLevel=1 Score=1200 Points=500", "wait 8");
		UISprite bar = Object("PlayerHealthBar").GetComponent<UISprite>();
		int width = bar.width;
		// After eight seconds the bar is expected to be neither empty nor at the top of the range.
		Assert.InRange(width, 3, 249);
		// Twelve enemies, one hit each at most every 0.24 s.
		Type("wait 1");
		Assert.InRange(width - bar.width, 0, 12 * 5);
		// Forty more seconds is long enough for enemy fire to end the mission as lost.
		Type("wait 40");
		Assert.Equal(0, Key("missionComplete"));
		Assert.Equal("GameOver", Engine.sceneName);
		Assert.True(Active("MissionFailed"));
		// The earlier Score of 1200 is not shown, and Points stays at 500 because a loss adds
		// nothing.
		Assert.Equal("0", Text("ScoreValue"));
		Assert.Equal(500, Key("Points"));
	}

	[Fact]
	public void PauseStopsTimeAndLeadsBackOrOut ()
	{
		string printed = Play("GamePlayRegion01", "currentLevel=1 isFromStage01=1", "pauseMethod");
		Assert.Contains("Chartboost interstitial asked for", printed);
		// Time.timeScale is a static field, so a pause that is never resumed would carry into
		// later commands; the restart below is expected to set it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("PausePanel"));
		Assert.False(Active("PauseButton"));
		Type("resumeMethod");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PausePanel"));
		printed = Type("pauseMethod", "restartMethod", "wait 0.1");
		Assert.Contains("scene Loading", printed);
		Assert.Equal("GamePlayRegion01", Engine.sceneName);
		Assert.Equal(1f, Time.timeScale);
		GameObject sound = Object("SoundController");
		Type("pauseMethod", "mainMenuMethod");
		Assert.Equal("Menu", Engine.sceneName);
		// The menu brings its own new SoundController object rather than keeping the gameplay one.
		Assert.NotSame(sound, Object("SoundController"));
		Assert.True(Object("SoundController").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void EnemiesRunToWaypointsAndFireFacingThePlayer ()
	{
		Play("GamePlayRegion01", "currentLevel=1", "wait 1");
		Assert.All(Enemies(), e => Assert.True(e.enemyMesh.GetComponent<Animation>().IsPlaying("Fire_Runing")));
		Type("wait 9");
		Vector3 player = Object("PlayerController").transform.position;
		Vector3[] waypoints = Enumerable.Range(1, 4).Select(i => Object("Waypoint" + i).transform.position).ToArray();
		EnemyController[] firing = Enemies().Where(e => e.enemyMesh.GetComponent<Animation>().IsPlaying("Fire_squat")).ToArray();
		Assert.NotEmpty(firing);
		// Each enemy playing Fire_squat must be within one unit of one of the four waypoints.
		Assert.All(firing, e => Assert.Contains(waypoints, w => Vector3.Distance(w, e.transform.position) < 1f));
		// A dot product above 0.95 means each enemy faces within about 18 degrees of the direction
		// to the player.
		Assert.All(Enemies(), e => Assert.True(Vector3.Dot(e.transform.forward, (player - e.transform.position).normalized) > 0.95f));
	}

	[Fact]
	public void WeaponsSpinAboutTheUpAxis ()
	{
		Play("GamePlayRegion01", "currentLevel=1");
		Transform pistol = Object("Pistol(Clone)").transform;
		Vector3 position = pistol.position, before = pistol.forward;
		Type("wait 1");
		// A forward with no y part means the weapon stays level while it turns.
		Assert.Equal(0f, pistol.forward.y, 4);
		// cos 50° is about 0.6428, so in one second of waiting the pistol turns 50 degrees while
		// its position stays put.
		Assert.Equal(Math.Cos(50 * Math.PI / 180), Vector3.Dot(before, pistol.forward), 4);
		Assert.Equal(position, pistol.position);
	}

	[Fact]
	public void ResultsUnlockTheNextMissionAndAddThePoints ()
	{
		// A win at level 2, the highest unlocked of stage 7, should unlock level 3 and set
		// currentLevel to 3. The score of 2600 beats the high score of 1000, and Points becomes
		// 100 + 2600 = 2700.
		Play("GameOver", "missionComplete=1 currentLevel=2 isFromStage07=1 unloackedLevelsStage07=2 unloackedLevelsStage01=5 Score=2600 HighScore=1000 Points=100");
		Assert.True(Active("MissionComplete"));
		Assert.Equal(3, Key("unloackedLevelsStage07"));
		Assert.True(Active("NextButton"));
		Assert.Equal(3, Key("currentLevel"));
		Assert.True(Active("HighScore"));
		Assert.Equal(2600, Key("HighScore"));
		Assert.Equal("2600", Text("ScoreValue"));
		Assert.Equal("2500", Text("ScoreAchievementLabel"));
		Assert.Equal("5", Text("LevelAchievementLabel"));
		Assert.Equal(2700, Key("Points"));
		Assert.False(Active("One"));
		// The One and Two objects appear only after about two seconds on the results screen.
		Type("wait 2.1");
		Assert.True(Active("One") && Active("Two"));
	}

	[Fact]
	public void ResultsUnlockNothingAfterALossOrAReplayOfAnEarlierMission ()
	{
		Play("GameOver", "missionComplete=0 currentLevel=3 isFromStage01=1 unloackedLevelsStage01=3 Score=100 HighScore=1000");
		Assert.True(Active("MissionFailed"));
		Assert.False(Active("NextButton"));
		Assert.Equal(3, Key("unloackedLevelsStage01"));
		Assert.Equal(3, Key("currentLevel"));
		Assert.False(Active("HighScore"));
		// A win while replaying level 5 with 6 already unlocked leaves the unlock at 6 and shows
		// no next button.
		Play("GameOver", "missionComplete=1 currentLevel=5 isFromStage01=1 unloackedLevelsStage01=6 Score=2600 AcheivedScoreCounter=3");
		Assert.Equal(6, Key("unloackedLevelsStage01"));
		Assert.False(Active("NextButton"));
		Assert.False(Active("ScoreAchievement"));
	}

	[Fact]
	public void ResultsButtonsReplayGoOnOrLeaveForTheMenu ()
	{
		// nexttMethod goes through the Loading scene to stage 2, whose goal shows as 14, while
		// stage 3 below shows 12.
		string printed = Play("GameOver", "missionComplete=1 currentLevel=1 isFromStage02=1", "nexttMethod", "wait 0.1");
		Assert.Contains("scene Loading", printed);
		Assert.Equal("GamePlayRegion02", Engine.sceneName);
		Assert.Equal("0 / 14", Text("EnemiesCountLabel"));
		Play("GameOver", "missionComplete=1 isFromStage03=1 currentLevel=1", "restartMethod", "wait 0.1");
		Assert.Equal("GamePlayRegion03", Engine.sceneName);
		Assert.Equal("0 / 12", Text("EnemiesCountLabel"));
		// An empty key string starts the results scene with no saved keys at all.
		Play("GameOver", "");
		GameObject sound = Object("SoundController");
		Type("mainMenuMethod");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.NotSame(sound, Object("SoundController"));
	}
}
