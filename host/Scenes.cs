// The host's scenes, built in code when one is loaded: the objects, names, components and inspector
// fields that the scripts look up, set as a scene file would hold them. Art and sound are blank placeholders.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>Missions on each stage's panel.</summary>
	const int Missions = 5;

	public static void Build (string name)
	{
		// SoundController comes with Menu and lives on; a game started at a later scene gets it there.
		if (name != "Inventory" && GameObject.Find("SoundController") == null) Sound();
		// Sound runs before Menu because Menu looks the SoundController up by name and would
		// otherwise get null.
		if (name == "Menu") Menu();
		else if (name == "Loading") Make("LoadingController").AddComponent<LoadingController>();
		else if (name == "GameOver") GameOver();
		else if (name == "Inventory") Inventory();
		// The seven gameplay scenes, by the names the menu loads, share one layout.
		else if (LoadingController.stageScenes.Contains(name)) GamePlay();
		else Debug.LogWarning("no scene named " + name);
		// The tests read this line from the output to see which scene was built.
		Console.WriteLine("scene " + name);
	}

	/// <summary>
	/// Every object starts at its parent's origin, or the world's with no parent; callers that want
	/// another place set it afterwards.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.SetActive(active);
		return go;
	}

	static GameObject Label (string name, GameObject parent, string text, bool active = true)
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	/// <summary>A tween that waits for the script to play it.</summary>
	static GameObject Tween<T> (GameObject go) where T : UITweener, new()
	{
		// Disabled so it does not run on its own. Returning the object lets tweens stack on one
		// object, as in Tween<TweenAlpha>(Tween<TweenScale>(...)).
		go.AddComponent<T>().enabled = false;
		return go;
	}

	/// <summary>A tween that slides the object in from `from` to `to`; it starts at `from`.</summary>
	static GameObject Slide (GameObject go, Vector3 from, Vector3 to)
	{
		// The object is moved to `from` here, so it sits at the start until the tween plays: a
		// panel built with from x = 1500 waits off to the right.
		TweenPosition tween = Tween<TweenPosition>(go).GetComponent<TweenPosition>();
		tween.from = go.transform.localPosition = from;
		tween.to = to;
		return go;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static void Sound ()
	{
		GameObject go = Make("SoundController");
		SoundController s = go.AddComponent<SoundController>();
		s.bgSoundSource = go.AddComponent<AudioSource>();
		s.buttonSource = go.AddComponent<AudioSource>();
		go.AddComponent<AudioListener>();
		s.menuBGClip = Clip("MenuMusic");
		s.buttonClip = Clip("ButtonClick");
		s.startButtonBulletClip = Clip("BulletClick");
		s.enemyFireClip = Clip("EnemyFire");
		s.soundSlider = Make("SoundSlider", go).AddComponent<UISlider>();
		s.soundSlider.onChange = s.soundSliderMethod;
		Make("SoundOn", go);
		// The off icon is parked at x = -3000 so only the on icon shows; when sound is muted the
		// tests expect the two to trade places.
		Make("SoundOff", go).transform.localPosition = new Vector3(-3000f, 0f, 0f);
	}

	static void Menu ()
	{
		MenuController m = Make("MenuController").AddComponent<MenuController>();
		m.soundController = GameObject.Find("SoundController");
		m.cameraUI = Make("CameraUI");
		m.menuPanel = Make("MenuPanel");
		m.logo = Tween<TweenScale>(Slide(Make("Logo", m.menuPanel), Vector3.zero, new Vector3(0f, 600f, 0f)));
		m.playButton = Tween<TweenAlpha>(Slide(Make("PlayButton", m.menuPanel), Vector3.zero, new Vector3(0f, -600f, 0f)));
		m.pointsLabel = Label("PointsLabel", m.menuPanel, "").GetComponent<UILabel>();
		m.removeAdsButton = Make("RemoveAdsButton", m.menuPanel);
		m.quitPanel = Label("QuitPanel", null, "QUIT?", false);
		m.loadingPanel = Label("LoadingPanel", null, "LOADING...", false);

		m.settingsPanel = Tween<TweenAlpha>(Tween<TweenScale>(Make("SettingsPanel", null, false)));
		m.rotationSenstivitySlider = Make("SensitivitySlider", m.settingsPanel).AddComponent<UISlider>();
		m.rotationSenstivitySlider.onChange = m.rotationSenstivitySliderMethod;
		m.map01On = Make("Map01On", m.settingsPanel);
		m.map01Off = Make("Map01Off", m.settingsPanel);
		m.map02On = Make("Map02On", m.settingsPanel);
		m.map02Off = Make("Map02Off", m.settingsPanel);
		m.crossSettings = Make("CrossSettings", m.settingsPanel);

		m.levelsPanel = Slide(Make("LevelsPanel", null, false), new Vector3(0f, -1000f, 0f), Vector3.zero);
		m.levelsBG = Tween<TweenAlpha>(Make("LevelsBG", m.levelsPanel));
		m.missionLabel = Tween<TweenAlpha>(Label("MissionLabel", m.levelsPanel, "MISSIONS"));
		m.nextButton = Make("NextButton", m.levelsPanel);
		m.previousButton = Make("PreviousButton", m.levelsPanel);
		GameObject scroll = Make("LevelsScrollView", m.levelsPanel);
		m.levelsScrollView = scroll.AddComponent<UIScrollView>();
		SpringPanel spring = scroll.AddComponent<SpringPanel>();
		// The spring's target is the list's own start, x = -242 (page 1), so enabling the spring
		// does not move it. Pages 2 and 4 are at -725 and -1670 in the tests.
		spring.target = scroll.transform.localPosition = new Vector3(-242f, 0f, 0f);
		spring.enabled = false;
		m.MissionsPanels = new GameObject[7];
		GameObject[][] locks = new GameObject[7][];
		for (int stage = 0; stage < 7; stage++)
		{
			Make((stage + 1).ToString(), scroll);
			// Named MissionsPanel01 to MissionsPanel07; the two-digit form holds only below ten
			// stages. Each waits at x = 1500 until picked.
			m.MissionsPanels[stage] = Slide(Make("MissionsPanel0" + (stage + 1)), new Vector3(1500f, 0f, 0f), Vector3.zero);
			// Mission 1 is always open: the locks are those of missions 2 and on.
			Make("1", m.MissionsPanels[stage]);
			locks[stage] = new GameObject[Missions - 1];
			// Lock i sits under the mission named i + 2, so with Missions = 5 a stage has four
			// locks, for missions 2 to 5. With 3 missions unlocked, locks 0 and 1 hide and 2 and 3
			// show.
			for (int i = 0; i < locks[stage].Length; i++) locks[stage][i] = Make("Lock", Make((i + 2).ToString(), m.MissionsPanels[stage]));
		}
		m.lockSpritesLevels01 = locks[0];
		m.lockSpritesLevels02 = locks[1];
		m.lockSpritesLevels03 = locks[2];
		m.lockSpritesLevels04 = locks[3];
		m.lockSpritesLevels05 = locks[4];
		m.lockSpritesLevels06 = locks[5];
		m.lockSpritesLevels07 = locks[6];

		m.storePanel = Make("StorePanel", null, false);
		m.storeBG = Tween<TweenAlpha>(Make("StoreBG", m.storePanel));
		m.storeWeaponsPanel = Tween<TweenAlpha>(Slide(Make("StoreWeaponsPanel", m.storePanel), new Vector3(-1500f, 0f, 0f), Vector3.zero));
		m.storeMedicPanel = Tween<TweenAlpha>(Slide(Make("StoreMedicPanel", m.storePanel), new Vector3(1500f, 0f, 0f), Vector3.zero));
		m.getCoinsButton = Tween<TweenAlpha>(Make("GetCoinsButton", m.storePanel));
		m.purchaseCoinsPanel = Tween<TweenScale>(Tween<TweenAlpha>(Make("PurchaseCoinsPanel", m.storePanel, false)));
		m.popUp = Label("PopUp", m.storePanel, "NOT ENOUGH COINS", false);
		// Buttons are named 2 to 5. In the tests button 3 buys the M16 for 1000, button 2 the
		// Rapture for 500.
		string[] prices = { "500", "1000", "1500", "2000" };
		m.weaponButtons = new GameObject[prices.Length];
		GameObject[][] labels = new GameObject[prices.Length][];
		for (int w = 0; w < prices.Length; w++)
		{
			m.weaponButtons[w] = Make((w + 2).ToString(), m.storeWeaponsPanel);
			// Index 0 is the hidden OWNED label and index 1 the visible price; the tests expect
			// them flipped once the weapon is owned.
			labels[w] = new[] { Label("Owned", m.weaponButtons[w], "OWNED", false), Label("Price", m.weaponButtons[w], prices[w]) };
		}
		m.weapon01Labels = labels[0];
		m.weapon02Labels = labels[1];
		m.weapon03Labels = labels[2];
		m.weapon04Labels = labels[3];
		for (int kit = 1; kit <= 3; kit++) Make(kit.ToString(), m.storeMedicPanel);
	}

	static void GamePlay ()
	{
		GameObject player = Make("PlayerController");
		player.AddComponent<vp_FPPlayerDamageHandler>();
		Make("Player", player).AddComponent<Collider>().radius = 1f;
		Make("RadarCameraMasked");
		Label("EnemiesCountLabel", null, "");
		// 250 is the full bar; the tests read damage from how far it shrinks.
		Make("PlayerHealthBar").AddComponent<UISprite>().width = 250;
		Make("GameObjectAds").AddComponent<Chartboost>();
		GameObject gunSound = Make("GunSound");
		gunSound.AddComponent<AudioSource>();
		gunSound.AddComponent<SoundHandler>();
		GameObject[] waypoints = new GameObject[4];
		for (int i = 0; i < waypoints.Length; i++)
		{
			waypoints[i] = Make("Waypoint" + (i + 1));
			// Corners of a square of side 20: i = 0 at (10, 0, 10), 1 at (10, 0, -10), 2 at (-10,
			// 0, 10), 3 at (-10, 0, -10).
			waypoints[i].transform.position = new Vector3(i < 2 ? 10f : -10f, 0f, i % 2 == 0 ? 10f : -10f);
		}

		GameController g = Make("GameController").AddComponent<GameController>();
		g.player = player;
		g.pauseButton = Make("PauseButton");
		g.pausePanel = Make("PausePanel", null, false);
		g.scoreLabel = Label("ScoreLabel", null, "0").GetComponent<UILabel>();
		g.scorePrefab = Engine.Asset(Label("ScorePopup", null, "+100"));
		g.playerPosition = new GameObject[20];
		for (int i = 0; i < g.playerPosition.Length; i++)
		{
			g.playerPosition[i] = Make("PlayerPosition" + (i + 1));
			// Spaced 0.5 apart along z, so PlayerPosition3 is at (0, 0, 1), where the tests expect
			// level 3 to start.
			g.playerPosition[i].transform.position = new Vector3(0f, 0f, i * 0.5f);
		}
		// The weapons lie spinning where the player starts.
		g.weapons = new[] { "Pistol", "Rapture", "M16", "ShotGun", "Grenade" }.Select(w => Make(w)).ToArray();
		// Same order as the store: Rapture, M16, ShotGun and Grenade follow the Pistol, as the 500
		// to 2000 prices do.
		foreach (GameObject w in g.weapons) Engine.Asset(w).AddComponent<RotateThisGO>();
		g.enemyPackToInstantiate01 = EnemyPack("Soldier", waypoints);
		g.enemyPackToInstantiate02 = EnemyPack("Commando", waypoints);
	}

	/// <summary>Thirteen enemy prefabs, placed on a circle 30 units around the player's area.</summary>
	static GameObject[] EnemyPack (string name, GameObject[] waypoints)
	{
		GameObject[] pack = new GameObject[13];
		for (int i = 0; i < pack.Length; i++)
		{
			GameObject enemy = Make(name + (i + 1));
			// Evenly spaced by 2π/13, about 27.7°: enemy 1 at (30, 0, 0), enemy 2 at about (26.6,
			// 0, 13.9).
			double angle = i * 2 * Math.PI / pack.Length;
			enemy.transform.position = new Vector3(30f * (float)Math.Cos(angle), 0f, 30f * (float)Math.Sin(angle));
			EnemyController c = enemy.AddComponent<EnemyController>();
			enemy.AddComponent<NavMeshAgent>();
			enemy.AddComponent<Collider>();
			c.enemyMesh = Make("EnemyMesh", enemy);
			// Starts in IDLE; the tests later find Fire_Runing and Fire_squat playing.
			c.enemyMesh.AddComponent<Animation>().Play("IDLE");
			c.gunAI = Make("Gun", enemy);
			// Every enemy of both packs shares this one waypoints array.
			c.agentDesitnationTarget = waypoints;
			pack[i] = Engine.Asset(enemy);
		}
		return pack;
	}

	static void GameOver ()
	{
		GameOverController g = Make("GameOverController").AddComponent<GameOverController>();
		// All result objects start hidden; GameOverController shows those that fit the outcome.
		g.missionCompleteLabel = Label("MissionComplete", null, "MISSION COMPLETE", false);
		g.missionFailedLabel = Label("MissionFailed", null, "MISSION FAILED", false);
		g.nextButton = Make("NextButton", null, false);
		g.highScoreLabe = Label("HighScore", null, "NEW HIGH SCORE", false);
		g.scoreValue = Label("ScoreValue", null, "").GetComponent<UILabel>();
		g.acheivmentScore = Make("ScoreAchievement", null, false);
		g.acheivmentScoreLabel = Label("ScoreAchievementLabel", g.acheivmentScore, "").GetComponent<UILabel>();
		g.acheivmentLevel = Make("LevelAchievement", null, false);
		g.acheivmentLevelLabel = Label("LevelAchievementLabel", g.acheivmentLevel, "").GetComponent<UILabel>();
		g.one = Make("One", null, false);
		g.two = Make("Two", null, false);
	}

	static void Inventory ()
	{
		InvDatabase db = Make("ItemDatabase").AddComponent<InvDatabase>();
		string[] names = { "Sword", "Axe", "Shield", "Helmet", "Armor" };
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head, InvBaseItem.Slot.Body };
		// IDs run 1 to 5 while list indices run 0 to 4, so db.items[i] has ID i + 1 and levels i +
		// 1 to i + 5 (Sword 1 to 5, Armor 5 to 9).
		for (int i = 0; i < names.Length; i++)
			db.items.Add(new InvBaseItem { id = i + 1, name = names[i], slot = slots[i], minItemLevel = i + 1, maxItemLevel = i + 5,
				attachment = Engine.Asset(Make(names[i] + "Model")) });

		GameObject hero = Make("Hero");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		// ID 99 matches no item; the tests expect a warning for it while 1 (Sword) and 3 (Shield)
		// are equipped.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 3, 99 };
		// Distinct leaves four slots, Weapon, Shield, Head and Body, whose enum names give
		// WeaponPoint, WeaponSlot and so on.
		foreach (InvBaseItem.Slot slot in slots.Distinct())
		{
			Make(slot + "Point", hero).AddComponent<InvAttachmentPoint>().slot = slot;
			UIEquipmentSlot s = ItemSlot<UIEquipmentSlot>(slot + "Slot", null);
			s.equipment = equipment;
			s.slot = slot;
		}
		Make("EquipRandomItem").AddComponent<EquipRandomItem>().equipment = equipment;
		// A stand that wears what its EquipItems lists, with no InvEquipment of its own to begin with.
		Make("Mannequin").AddComponent<EquipItems>().itemIDs = new[] { 5 };

		UIItemStorage storage = Make("Backpack").AddComponent<UIItemStorage>();
		// Three slots for two items, the Axe and the Helmet; the tests pick the Axe up from
		// StorageSlot1.
		storage.maxItemCount = 3;
		storage.items.Add(new InvGameItem(2, db.items[1]));
		storage.items.Add(new InvGameItem(4, db.items[3]));
		for (int i = 0; i < storage.maxItemCount; i++)
		{
			UIStorageSlot s = ItemSlot<UIStorageSlot>("StorageSlot" + (i + 1), storage.gameObject);
			s.storage = storage;
			s.slot = i;
		}
		// A slot given neither equipment nor storage.
		ItemSlot<UIStorageSlot>("SpareSlot", null);
	}

	static T ItemSlot<T> (string name, GameObject parent) where T : UIItemSlot, new()
	{
		GameObject go = Make(name, parent);
		T slot = go.AddComponent<T>();
		// The label sits on the slot's own object, so a slot's text is found by the slot's name.
		slot.label = go.AddComponent<UILabel>();
		return slot;
	}
}
