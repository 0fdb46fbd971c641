/*
 * Drives a Unity main-menu screen: the main menu, the level and mission panels, settings, the
 * store, a coin-purchase panel and the quit prompt. Awake and Start read the saved values from
 * PlayerPrefs, write defaults for any missing key, and set the matching labels, lock sprites and
 * toggles. Button callbacks then move between screens by starting coroutines that play NGUI
 * tweens, wait a fixed time, and switch panels on or off. The field sceneCounter records which
 * screen is showing, so Escape and the back button know where to return. Choosing an unlocked
 * mission stores the level and stage in PlayerPrefs and loads that stage's gameplay scene
 * asynchronously.
 */
using System;
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour
{

		public GameObject cameraUI;

		public GameObject settingsPanel;
		/// <summary>
		/// True when the next settingMethod call should open the settings panel, false when it
		/// should close it.
		/// </summary>
		public bool moveSettingsPanelDown = true;

		public GameObject soundController;

		/// <summary>
		/// Screen state read by backButton and Update: 1 main menu, 2 levels panel, 3 a missions
		/// panel, 4 store. Each navigation method sets it before its tween coroutine finishes, so
		/// Escape during a transition already acts on the new screen.
		/// </summary>
		private int currentRegionClicked = 0;
		private int sceneCounter = 1;
		
		/// <summary>
		/// Static flag, so other scripts can read it without a reference to this component. Start
		/// sets it true and OnDestroy sets it false.
		/// </summary>
		public static bool setSoundSprites = true;

		public GameObject levelsPanel;
		public GameObject quitPanel;
		public GameObject menuPanel;
		public GameObject storePanel;
		
		public GameObject loadingPanel;
	
		public GameObject logo;
		public GameObject playButton;
		public GameObject nextButton;
		public GameObject previousButton;
		public GameObject missionLabel;

		public GameObject levelsBG;
		public GameObject storeBG;

		public GameObject storeWeaponsPanel;
		public GameObject storeMedicPanel;
		public GameObject purchaseCoinsPanel;
		public GameObject getCoinsButton;
		public GameObject popUp;
		public GameObject removeAdsButton;

		public UIScrollView levelsScrollView;
	
		/// <summary>
		/// Lock overlays for each stage's mission buttons. lockLevelsMethod shows or hides them
		/// from that stage's unlocked-level count in PlayerPrefs.
		/// </summary>
		public GameObject[] lockSpritesLevels01;
		public GameObject[] lockSpritesLevels02;
		public GameObject[] lockSpritesLevels03;
		public GameObject[] lockSpritesLevels04;
		public GameObject[] lockSpritesLevels05;
		public GameObject[] lockSpritesLevels06;
		public GameObject[] lockSpritesLevels07;

		/// <summary>
		/// One missions panel per stage, reached with a 1-based stage number as MissionsPanels[n -
		/// 1].
		/// </summary>
		public GameObject[] MissionsPanels;

		private int levelCounter = 0;

		private string levelToLoad;

		public UISlider rotationSenstivitySlider;

		public GameObject map01On;
		public GameObject map01Off;
		public GameObject map02On;
		public GameObject map02Off;

		private bool mapIsOn = true;

		/// <summary>
		/// Only the first true flag, checked in stage order, picks the scene name in callTheScene.
		/// </summary>
		private bool isFromStage01 = false;
		private bool isFromStage02 = false;
		private bool isFromStage03 = false;
		private bool isFromStage04 = false;
		private bool isFromStage05 = false;
		private bool isFromStage06 = false;
		private bool isFromStage07 = false;
		public GameObject crossSettings;

		/// <summary>
		/// True when nextMethod or previousMethod has already set currentLevelClicked, so
		/// levelmethod must not parse the clicked button's name.
		/// </summary>
		private bool isNotFromNextPreviousButtons;

		/// <summary>
		/// 1-based number of the stage whose missions panel is current; it indexes MissionsPanels
		/// as value - 1.
		/// </summary>
		private int currentActiveMissionsPanel = 1;

		private int currentLevelClicked = 0;

		public GameObject[] weaponButtons;

		/// <summary>
		/// For each weapon, index 0 is the object shown once it is unlocked and index 1 the object
		/// hidden at that point; Start and unlockWeapon both depend on this order.
		/// </summary>
		public GameObject[] weapon01Labels;
		public GameObject[] weapon02Labels;
		public GameObject[] weapon03Labels;
		public GameObject[] weapon04Labels;

		public UILabel pointsLabel;
	
	
		/// <summary>
		/// Runs before Start. It sets the remove-ads button, the points label and the sensitivity
		/// slider from PlayerPrefs and writes a default for each missing key, so later reads always
		/// find a value.
		/// </summary>
		void Awake()
		{
			// A stored value of 1 hides the remove-ads button; any other stored value leaves it as
			// the scene set it. A missing key is written as 0 and the button is shown.
			if(PlayerPrefs.HasKey("removeAds"))
			{
				PlayerPrefs.SetInt("removeAds",PlayerPrefs.GetInt("removeAds"));
				if(PlayerPrefs.GetInt("removeAds") == 1)
				{
					removeAdsButton.SetActive(false);
				}
			} else {
				PlayerPrefs.SetInt("removeAds",0);
				removeAdsButton.SetActive(true);
			}

			if(PlayerPrefs.HasKey("Points"))
			{
				pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
				PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points"));
			} else {
				pointsLabel.text = "0";
				PlayerPrefs.SetInt("Points",0);
			}

			// The slider shows the stored sensitivity divided by 10, and
			// rotationSenstivitySliderMethod multiplies by 10 when saving. The default of 2
			// therefore shows as 0.2 on the slider.
			if( PlayerPrefs.HasKey("RotationSenstibity"))
			{
				rotationSenstivitySlider.value = PlayerPrefs.GetFloat("RotationSenstibity") / 10f;
			} else {
				PlayerPrefs.SetFloat("RotationSenstibity",2f);
				rotationSenstivitySlider.value = PlayerPrefs.GetFloat("RotationSenstibity") / 10f;
			}

			// When the menu is entered from gameplay, an AudioListener is added to the
			// SoundController object and the static flag is cleared, so this happens only once per
			// return.
			if(GameController.isFromGamePlay == true)
			{
				GameObject.Find("SoundController").AddComponent<AudioListener>();
				GameController.isFromGamePlay = false;
			}
				

			// Switches the shared SoundController to the menu background music each time this menu
			// wakes.
			GameObject.Find("SoundController").GetComponent<SoundController>().changeBGClipforMenus();
		}
	
		/// <summary>
		/// Resets all navigation state to the main-menu values. Every stage gets an unlocked-level
		/// count of at least 1 before lockLevelsMethod reads those counts, and the map, weapon and
		/// medic-kit keys are then set up.
		/// </summary>
		void Start()
	    {
			levelCounter = 0;

			sceneCounter = 1;
			moveSettingsPanelDown = true;
			currentRegionClicked = 0;
			currentLevelClicked = 0;
			setSoundSprites = true;

			currentActiveMissionsPanel = 1;

			isFromStage01 = false;
			isFromStage02 = false;
			isFromStage03 = false;
			isFromStage04 = false;
			isFromStage05 = false;
			isFromStage06 = false;
			isFromStage07 = false;

			isNotFromNextPreviousButtons = false;

			// Keeps a saved count or writes 1, so level 1 of every stage can be played on a fresh
			// install.
			PlayerPrefs.SetInt("unloackedLevelsStage01",(PlayerPrefs.HasKey("unloackedLevelsStage01")) ?PlayerPrefs.GetInt("unloackedLevelsStage01") : 1);
			PlayerPrefs.SetInt("unloackedLevelsStage02",(PlayerPrefs.HasKey("unloackedLevelsStage02")) ?PlayerPrefs.GetInt("unloackedLevelsStage02") : 1);
			PlayerPrefs.SetInt("unloackedLevelsStage03",(PlayerPrefs.HasKey("unloackedLevelsStage03")) ?PlayerPrefs.GetInt("unloackedLevelsStage03") : 1);
			PlayerPrefs.SetInt("unloackedLevelsStage04",(PlayerPrefs.HasKey("unloackedLevelsStage04")) ?PlayerPrefs.GetInt("unloackedLevelsStage04") : 1);
			PlayerPrefs.SetInt("unloackedLevelsStage05",(PlayerPrefs.HasKey("unloackedLevelsStage05")) ?PlayerPrefs.GetInt("unloackedLevelsStage05") : 1);
			PlayerPrefs.SetInt("unloackedLevelsStage06",(PlayerPrefs.HasKey("unloackedLevelsStage06")) ?PlayerPrefs.GetInt("unloackedLevelsStage06") : 1);
			PlayerPrefs.SetInt("unloackedLevelsStage07",(PlayerPrefs.HasKey("unloackedLevelsStage07")) ?PlayerPrefs.GetInt("unloackedLevelsStage07") : 1);

			lockLevelsMethod();

			// A stored 0 means the map is off and any other value means on; a missing key counts
			// as on. The stored value is normalised to 0 or 1.
			if(PlayerPrefs.HasKey("MapOn"))
			{
				if(PlayerPrefs.GetInt("MapOn") == 0)
				{
					map01On.SetActive(false);
					map01Off.SetActive(true);
					map02On.SetActive(true);
					map02Off.SetActive(false);
					mapIsOn = false;
					PlayerPrefs.SetInt("MapOn",0);
				} else {
					map01On.SetActive(true);
					map01Off.SetActive(false);
					map02On.SetActive(false);
					map02Off.SetActive(true);
					mapIsOn = true;
					PlayerPrefs.SetInt("MapOn",1);
				}
			} else {
				map01On.SetActive(true);
				map01Off.SetActive(false);
				map02On.SetActive(false);
				map02Off.SetActive(true);
				mapIsOn = true;
				PlayerPrefs.SetInt("MapOn",1);
			}

			#region WEAPONS

			#region RAPTURE

			// Any value above 0 marks the weapon as owned and swaps its labels to the unlocked
			// pair. A missing key is written as 0, which leaves the labels as the scene placed
			// them.
			if(PlayerPrefs.HasKey("unlockedRapture"))
			{
				PlayerPrefs.SetInt("unlockedRapture",PlayerPrefs.GetInt("unlockedRapture"));
				if(PlayerPrefs.GetInt("unlockedRapture") > 0)
				{
					weapon01Labels[0].gameObject.SetActive(true);
					weapon01Labels[1].gameObject.SetActive(false);
				}
			} else {
				PlayerPrefs.SetInt("unlockedRapture",0);
			}
			#endregion

			#region M16
			if(PlayerPrefs.HasKey("unlockedM16"))
			{
				PlayerPrefs.SetInt("unlockedM16",PlayerPrefs.GetInt("unlockedM16"));
				if(PlayerPrefs.GetInt("unlockedM16") > 0)
				{
					weapon02Labels[0].gameObject.SetActive(true);
					weapon02Labels[1].gameObject.SetActive(false);
				}
			} else {
				PlayerPrefs.SetInt("unlockedM16",0);
			}
			#endregion

			#region SHOTGUN
			if(PlayerPrefs.HasKey("unlockedShotGun"))
			{
				PlayerPrefs.SetInt("unlockedShotGun",PlayerPrefs.GetInt("unlockedShotGun"));
				if(PlayerPrefs.GetInt("unlockedShotGun") > 0)
				{
					weapon03Labels[0].gameObject.SetActive(true);
					weapon03Labels[1].gameObject.SetActive(false);
				}
			} else {
				PlayerPrefs.SetInt("unlockedShotGun",0);
			}
			#endregion

			#region RAIN MAKER
			if(PlayerPrefs.HasKey("unlockedGrenade"))
			{
				PlayerPrefs.SetInt("unlockedGrenade",PlayerPrefs.GetInt("unlockedGrenade"));
				if(PlayerPrefs.GetInt("unlockedGrenade") > 0)
				{
					weapon04Labels[0].gameObject.SetActive(true);
					weapon04Labels[1].gameObject.SetActive(false);
				}
			} else {
				PlayerPrefs.SetInt("unlockedGrenade",0);
			}
			#endregion
			#endregion

			// Makes sure the medic-kit count exists, so medicKitMethod can add to it.
			if(PlayerPrefs.HasKey("MedicKits"))
			{
				PlayerPrefs.SetInt("MedicKits",PlayerPrefs.GetInt("MedicKits"));
			} else {
				PlayerPrefs.SetInt("MedicKits",0);
			}
		}

		/// <summary>
		/// UI back button. It does the same as Escape in Update: on the main menu it opens the quit
		/// prompt, and on other screens it returns one level up. A sceneCounter outside 1 to 4 does
		/// nothing.
		/// </summary>
		public void backButton()
		{
			switch(sceneCounter)
			{
				case 1:
					GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
					quitPanel.SetActive(true);
					menuPanel.SetActive(false);
					break;
				case 2:
					GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
					backToMenuMethod();
					break;
				case 3:
					GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
					backToLevels();
					break;
				case 4:
					GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
					backToMenuFromStore();
					break;
			}
		}
		void Update()
		{
			// Same dispatch as backButton, driven by the hardware back or Escape key once per
			// press.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				switch(sceneCounter)
				{
					case 1:
						GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
						quitPanel.SetActive(true);
						menuPanel.SetActive(false);
						break;
					case 2:
						GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
						backToMenuMethod();
						break;
					case 3:
						GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
						backToLevels();
						break;
					case 4:
						GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
						backToMenuFromStore();
						break;
				}
			}
		}

		/// <summary>
		/// Confirms the quit prompt and exits the application.
		/// </summary>
		public void yesMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
			Application.Quit();

		}

		/// <summary>
		/// Dismisses the quit prompt and goes back to the main-menu state.
		/// </summary>
		public void noMethon()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
			quitPanel.SetActive(false);
			menuPanel.SetActive(true);
			sceneCounter = 1;
		}

		#region LEVELS METHODS
		/// <summary>
		/// sceneCounter becomes 2 at once, while the levels panel shows only after the 0.5 s wait
		/// in the coroutine.
		/// </summary>
		public void playMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
			StartCoroutine(waitaOnPlayButton());
			sceneCounter = 2;
		}
	
		/// <summary>
		/// Tweens the logo and play button out, then after 0.5 s shows the levels panel and the
		/// current stage's missions panel. The missions panel is indexed from
		/// currentActiveMissionsPanel, which starts at 1.
		/// </summary>
		IEnumerator waitaOnPlayButton()
		{
			logo.GetComponent<TweenScale>().PlayForward();
			logo.GetComponent<TweenPosition>().PlayForward();
			playButton.GetComponent<TweenPosition>().PlayForward();
			playButton.GetComponent<TweenAlpha>().PlayForward();
		
			yield return new WaitForSeconds(0.5f);
		
			levelsPanel.SetActive(true);
		
			levelsPanel.GetComponent<TweenPosition>().PlayForward();
		
			levelsBG.GetComponent<TweenAlpha>().PlayForward();

			MissionsPanels[currentActiveMissionsPanel - 1].SetActive(true);
			MissionsPanels[currentActiveMissionsPanel - 1].GetComponent<TweenPosition>().PlayForward();
			missionLabel.GetComponent<TweenAlpha>().PlayForward();
		}
	
	
		public void backToMenuMethod()
		{
			sceneCounter = 1;

			StartCoroutine(waitaOnBackToMenuButton());
		
		
		}
	
		/// <summary>
		/// Plays the level-screen tweens in reverse and waits 1 s for them to finish before it
		/// deactivates the levels panel and brings the logo and play button back.
		/// </summary>
		IEnumerator waitaOnBackToMenuButton()
		{
			levelsPanel.GetComponent<TweenPosition>().PlayReverse();

			levelsBG.GetComponent<TweenAlpha>().PlayReverse();

			MissionsPanels[currentActiveMissionsPanel -1].GetComponent<TweenPosition>().PlayReverse();
		
			yield return new WaitForSeconds(1f);
		
			levelsPanel.SetActive(false);
			MissionsPanels[currentActiveMissionsPanel -1].SetActive(true);
			logo.GetComponent<TweenScale>().PlayReverse();
			logo.GetComponent<TweenPosition>().PlayReverse();
			playButton.GetComponent<TweenPosition>().PlayReverse();
			playButton.GetComponent<TweenAlpha>().PlayReverse();
		
		}
	
		/// <summary>
		/// Goes from a missions panel (state 3) back to the levels panel (state 2).
		/// </summary>
		public void backToLevels()
		{
			sceneCounter = 2;

			StartCoroutine(waitOnBackToLevels());
		}

		/// <summary>
		/// Slides the current missions panel out, then after 0.8 s hides it and slides the levels
		/// panel back in.
		/// </summary>
		IEnumerator waitOnBackToLevels()
		{
			MissionsPanels[currentActiveMissionsPanel -1].GetComponent<TweenPosition>().PlayReverse();

			yield return new WaitForSeconds(0.8f);

			MissionsPanels[currentActiveMissionsPanel -1].SetActive(false);
			levelsPanel.SetActive(true);
			levelsPanel.GetComponent<TweenPosition>().PlayForward();
		}
	
		#endregion

		#region SETTINGS_METHODS

		/// <summary>
		/// One button both opens and closes settings. moveSettingsPanelDown flips only after the
		/// 0.5 s wait in settingsMoveForward, but at once in settingsMoveReverse.
		/// </summary>
		public void settingMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
			if(moveSettingsPanelDown)
			{
				StartCoroutine(settingsMoveForward());
			}
			else
			{
				StartCoroutine(settingsMoveReverse());
			}
		
		}
	
		/// <summary>
		/// Moves the logo and play button aside first, then after 0.5 s shows the settings panel
		/// and marks it as open.
		/// </summary>
		IEnumerator settingsMoveForward()
		{
			logo.GetComponent<TweenScale>().PlayForward();
			logo.GetComponent<TweenPosition>().PlayForward();
			playButton.GetComponent<TweenPosition>().PlayForward();
			yield return new WaitForSeconds(0.5f);
			settingsPanel.SetActive(true);
			settingsPanel.GetComponent<TweenScale>().PlayForward();
			settingsPanel.GetComponent<TweenAlpha>().PlayForward();
			moveSettingsPanelDown = false;
			playButton.GetComponent<TweenAlpha>().PlayForward();
		}
	
		/// <summary>
		/// Marks settings as closed at once, then after 0.8 s of reverse tweens hides the panel and
		/// restores the logo and play button.
		/// </summary>
		IEnumerator settingsMoveReverse()
		{
			settingsPanel.GetComponent<TweenScale>().PlayReverse();
			settingsPanel.GetComponent<TweenAlpha>().PlayReverse();
			moveSettingsPanelDown = true;
			yield return new WaitForSeconds(0.8f);
			settingsPanel.SetActive(false);
			logo.GetComponent<TweenScale>().PlayReverse();
			logo.GetComponent<TweenPosition>().PlayReverse();
			playButton.GetComponent<TweenPosition>().PlayReverse();
			playButton.GetComponent<TweenAlpha>().PlayReverse();
		}

		#endregion
	


		#region MORE_GAmE
		public void moreGamesMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
			Application.OpenURL(Links.MORE_GAMES);
			Debug.Log("done");
		}
		#endregion



		#region LEVELS METHODS

		/// <summary>
		/// For stage s with unlocked count u, the lock at index i is hidden when u &gt; i + 1 and
		/// shown otherwise. For example u = 3 hides indexes 0 and 1 and shows index 2 onward.
		/// </summary>
		void lockLevelsMethod()
		{
			for(int i =0; i < lockSpritesLevels01.Length ;i++)
			{
				lockSpritesLevels01[i].SetActive((PlayerPrefs.GetInt("unloackedLevelsStage01") > ((i+1))) ? false : true);
			}
			for(int i =0; i < lockSpritesLevels02.Length ;i++)
			{
				lockSpritesLevels02[i].SetActive((PlayerPrefs.GetInt("unloackedLevelsStage02") > ((i+1))) ? false : true);
			}
			for(int i =0; i < lockSpritesLevels03.Length ;i++)
			{
				lockSpritesLevels03[i].SetActive((PlayerPrefs.GetInt("unloackedLevelsStage03") > ((i+1))) ? false : true);
			}

			for(int i =0; i < lockSpritesLevels04.Length ;i++)
			{
				lockSpritesLevels04[i].SetActive((PlayerPrefs.GetInt("unloackedLevelsStage04") > ((i+1))) ? false : true);
			}

			for(int i =0; i < lockSpritesLevels05.Length ;i++)
			{
				lockSpritesLevels05[i].SetActive((PlayerPrefs.GetInt("unloackedLevelsStage05") > ((i+1))) ? false : true);
			}

			for(int i =0; i < lockSpritesLevels06.Length ;i++)
			{
				lockSpritesLevels06[i].SetActive((PlayerPrefs.GetInt("unloackedLevelsStage06") > ((i+1))) ? false : true);
			}

			for(int i =0; i < lockSpritesLevels07.Length ;i++)
			{
				lockSpritesLevels07[i].SetActive((PlayerPrefs.GetInt("unloackedLevelsStage07") > ((i+1))) ? false : true);
			}
		}
		
		/// <summary>
		/// Selects a stage. Called by a stage button, its number comes from the button's name as an
		/// integer, and a non-numeric name makes Int32.Parse throw. Called from nextMethod or
		/// previousMethod, the number set there is kept and the flag is cleared.
		/// </summary>
		public void levelmethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
			if(!isNotFromNextPreviousButtons)
			{
				currentLevelClicked = Int32.Parse(UIButton.current.name);
			} else {
				isNotFromNextPreviousButtons = false;
			}

			// The old panel slides out only when the stage changes, so clicking the same stage
			// again does not reverse its panel before playing it forward.
			if(currentActiveMissionsPanel != currentLevelClicked)
			{
				MissionsPanels[currentActiveMissionsPanel -1].GetComponent<TweenPosition>().PlayReverse();
			}

			currentActiveMissionsPanel = currentLevelClicked;
			sceneCounter = 3;

			StartCoroutine(activeMissionsPanel());
		}

	/// <summary>
	/// The 0.8 s wait lets the previous panel's reverse tween play before the new stage's panel
	/// slides in.
	/// </summary>
	IEnumerator activeMissionsPanel()
	{
		yield return new WaitForSeconds(0.8f);

		MissionsPanels[currentActiveMissionsPanel -1].GetComponent<TweenPosition>().PlayForward();
	}
	
		
		/// <summary>
		/// Mission button for stage 1. The button name is the level number, and only levels up to
		/// the unlocked count start. For example with 4 unlocked, level 4 loads and level 5 does
		/// nothing.
		/// </summary>
		public void levelMissionsMethod01()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

			int levelToLoadInt = Int32.Parse(UIButton.current.name);


			if(levelToLoadInt <= PlayerPrefs.GetInt("unloackedLevelsStage01"))
			{
				PlayerPrefs.SetInt("currentLevel",levelToLoadInt);
				isFromStage01 = true;
				
				// Exactly one isFromStage key is 1 and the rest are 0, so whatever reads these
				// keys sees a single source stage.
				PlayerPrefs.SetInt("isFromStage01",1);
				PlayerPrefs.SetInt("isFromStage02",0);
				PlayerPrefs.SetInt("isFromStage03",0);
				PlayerPrefs.SetInt("isFromStage04",0);
				PlayerPrefs.SetInt("isFromStage05",0);
				PlayerPrefs.SetInt("isFromStage06",0);
				PlayerPrefs.SetInt("isFromStage07",0);
				StartCoroutine(callTheScene());
			}
		}		

		/// <summary>
		/// Same flow as levelMissionsMethod01 for stage 2; the stage number selects the unlock key,
		/// flag and scene.
		/// </summary>
		public void levelMissionsMethod02()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

			int levelToLoadInt = Int32.Parse(UIButton.current.name);

			if(levelToLoadInt <= PlayerPrefs.GetInt("unloackedLevelsStage02"))
			{
				PlayerPrefs.SetInt("currentLevel",levelToLoadInt);
				isFromStage02 = true;
				
				
				PlayerPrefs.SetInt("isFromStage01",0);
				PlayerPrefs.SetInt("isFromStage02",1);
				PlayerPrefs.SetInt("isFromStage03",0);
				PlayerPrefs.SetInt("isFromStage04",0);
				PlayerPrefs.SetInt("isFromStage05",0);
				PlayerPrefs.SetInt("isFromStage06",0);
				PlayerPrefs.SetInt("isFromStage07",0);
				StartCoroutine(callTheScene());
			}
		}

		/// <summary>
		/// Same flow as levelMissionsMethod01 for stage 3.
		/// </summary>
		public void levelMissionsMethod03()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

			int levelToLoadInt = Int32.Parse(UIButton.current.name);

			if(levelToLoadInt <= PlayerPrefs.GetInt("unloackedLevelsStage03"))
			{
				PlayerPrefs.SetInt("currentLevel",levelToLoadInt);
				isFromStage03 = true;
				
				PlayerPrefs.SetInt("isFromStage01",0);
				PlayerPrefs.SetInt("isFromStage02",0);
				PlayerPrefs.SetInt("isFromStage03",1);
				PlayerPrefs.SetInt("isFromStage04",0);
				PlayerPrefs.SetInt("isFromStage05",0);
				PlayerPrefs.SetInt("isFromStage06",0);
				PlayerPrefs.SetInt("isFromStage07",0);
				StartCoroutine(callTheScene());
			}
		}

		/// <summary>
		/// Same flow as levelMissionsMethod01 for stage 4.
		/// </summary>
		public void levelMissionsMethod04()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

			int levelToLoadInt = Int32.Parse(UIButton.current.name);

			if(levelToLoadInt <= PlayerPrefs.GetInt("unloackedLevelsStage04"))
			{
				Debug.Log("check");
				PlayerPrefs.SetInt("currentLevel",levelToLoadInt);
				isFromStage04 = true;
				
				PlayerPrefs.SetInt("isFromStage01",0);
				PlayerPrefs.SetInt("isFromStage02",0);
				PlayerPrefs.SetInt("isFromStage03",0);
				PlayerPrefs.SetInt("isFromStage04",1);
				PlayerPrefs.SetInt("isFromStage05",0);
				PlayerPrefs.SetInt("isFromStage06",0);
				PlayerPrefs.SetInt("isFromStage07",0);
				StartCoroutine(callTheScene());
			}
		}

		/// <summary>
		/// Same flow as levelMissionsMethod01 for stage 5.
		/// </summary>
		public void levelMissionsMethod05()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

			int levelToLoadInt = Int32.Parse(UIButton.current.name);

			if(levelToLoadInt <= PlayerPrefs.GetInt("unloackedLevelsStage05"))
			{
				PlayerPrefs.SetInt("currentLevel",levelToLoadInt);
				isFromStage05 = true;
				
				PlayerPrefs.SetInt("isFromStage01",0);
				PlayerPrefs.SetInt("isFromStage02",0);
				PlayerPrefs.SetInt("isFromStage03",0);
				PlayerPrefs.SetInt("isFromStage04",0);
				PlayerPrefs.SetInt("isFromStage05",1);
				PlayerPrefs.SetInt("isFromStage06",0);
				PlayerPrefs.SetInt("isFromStage07",0);
				StartCoroutine(callTheScene());
			}
		}

		/// <summary>
		/// Same flow as levelMissionsMethod01 for stage 6.
		/// </summary>
		public void levelMissionsMethod06()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

			int levelToLoadInt = Int32.Parse(UIButton.current.name);

			if(levelToLoadInt <= PlayerPrefs.GetInt("unloackedLevelsStage06"))
			{
				PlayerPrefs.SetInt("currentLevel",levelToLoadInt);
				isFromStage06 = true;
				
				PlayerPrefs.SetInt("isFromStage01",0);
				PlayerPrefs.SetInt("isFromStage02",0);
				PlayerPrefs.SetInt("isFromStage03",0);
				PlayerPrefs.SetInt("isFromStage04",0);
				PlayerPrefs.SetInt("isFromStage05",0);
				PlayerPrefs.SetInt("isFromStage06",1);
				PlayerPrefs.SetInt("isFromStage07",0);
				StartCoroutine(callTheScene());
			}
		}

		/// <summary>
		/// Same flow as levelMissionsMethod01 for stage 7.
		/// </summary>
		public void levelMissionsMethod07()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

			int levelToLoadInt = Int32.Parse(UIButton.current.name);

			if(levelToLoadInt <= PlayerPrefs.GetInt("unloackedLevelsStage07"))
			{
				PlayerPrefs.SetInt("currentLevel",levelToLoadInt);
				isFromStage07 = true;
				
				PlayerPrefs.SetInt("isFromStage01",0);
				PlayerPrefs.SetInt("isFromStage02",0);
				PlayerPrefs.SetInt("isFromStage03",0);
				PlayerPrefs.SetInt("isFromStage04",0);
				PlayerPrefs.SetInt("isFromStage05",0);
				PlayerPrefs.SetInt("isFromStage06",0);
				PlayerPrefs.SetInt("isFromStage07",1);
				StartCoroutine(callTheScene());
			}
		}


		/// <summary>
		/// Tweens the level screens out for 1 s, shows the loading panel, picks the scene name from
		/// the stage flags, and yields on the asynchronous load, so the coroutine lasts until
		/// loading ends.
		/// </summary>
		IEnumerator callTheScene()
		{
			Debug.Log("ok");
			levelsPanel.GetComponent<TweenPosition>().PlayReverse();
			levelsBG.GetComponent<TweenAlpha>().PlayReverse();
			MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();
			yield return new WaitForSeconds(1f);

			levelsPanel.SetActive(false);
			menuPanel.SetActive(false);
			loadingPanel.SetActive(true);

			// Flags are tested from stage 1 upward, so if several are true the lowest-numbered one
			// wins. If none is true, levelToLoad keeps its earlier value.
			if(isFromStage01)
			{
				levelToLoad = "GamePlayRegion01";
			} else 
				if(isFromStage02)
				{
					levelToLoad = "GamePlayRegion02";
				} else 
					if(isFromStage03)
					{
						levelToLoad = "GamePlayRegion03";
					} else
						if(isFromStage04)
						{
							levelToLoad = "GamePlayRegion04new";
						} else 
							if(isFromStage05)
							{
								levelToLoad = "GamePlayRegion05new";
							} else 
								if(isFromStage06)
								{
									levelToLoad = "GamePlayRegion06new 1";
								} else 
									if(isFromStage07)
									{
										levelToLoad = "GamePlayRegion07new 1";
									}

			yield return Application.LoadLevelAsync(levelToLoad);
		

		}
		
		

		/// <summary>
		/// Moves the levels scroll view one stage to the right. It reads the SpringPanel target x,
		/// matches it against a small window around each known stop, sets the next stop, re-enables
		/// the spring so it animates there, and opens that stage via levelmethod.
		/// </summary>
		public void nextMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();

			// Stops are about -242, -725, -1210, -1670, -2130, -2615 and -3100, for stages 1 to 7.
			// For example a target of -725 becomes -1210 and stage 3 opens.
			if(levelsScrollView.GetComponent<SpringPanel>().target.x <= -240f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -244f)
			{
				levelsScrollView.GetComponent<SpringPanel>().target.x = -725f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				isNotFromNextPreviousButtons = true;
				currentLevelClicked = 2;
				levelmethod();
			} else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -723f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -727f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -1210f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				isNotFromNextPreviousButtons = true;
				currentLevelClicked = 3;
				levelmethod();
			}else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -1208f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -1212f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -1670f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				isNotFromNextPreviousButtons = true;
				currentLevelClicked = 4;
				levelmethod();
			}else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -1667f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -1673f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -2130f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				isNotFromNextPreviousButtons = true;
				currentLevelClicked = 5;
				levelmethod();
			}else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -2127f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -2133f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -2615f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				isNotFromNextPreviousButtons = true;
				currentLevelClicked = 6;
				levelmethod();
			}else {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -3100f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				isNotFromNextPreviousButtons = true;
				currentLevelClicked = 7;
				levelmethod();
			}
		}
	
		/// <summary>
		/// Moves the levels scroll view one stage to the left, using the same stop-to-stage mapping
		/// as nextMethod. The windows here are checked in order, and the first match wins.
		/// </summary>
		public void previousMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();

			// A target between -1697 and -1693 goes to -1210, stage 3.
			if(levelsScrollView.GetComponent<SpringPanel>().target.x <= -1693f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -1697f)
			{
				levelsScrollView.GetComponent<SpringPanel>().target.x = -1210f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				currentLevelClicked = 3;
				isNotFromNextPreviousButtons = true;
				levelmethod();
			} else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -1208f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -1212f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -725f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				currentLevelClicked = 2;
				isNotFromNextPreviousButtons = true;
				levelmethod();
			} else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -723f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -727f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -242f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				currentLevelClicked = 1;
				isNotFromNextPreviousButtons = true;
				levelmethod();
			} else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -1660f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -1680f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -1210f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				currentLevelClicked = 3;
				isNotFromNextPreviousButtons = true;
				levelmethod();
			} else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -2120f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -2140f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -1670f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				currentLevelClicked = 4;
				isNotFromNextPreviousButtons = true;
				levelmethod();
			} else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -2605f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -2640f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -2130f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				currentLevelClicked = 5;
				isNotFromNextPreviousButtons = true;
				levelmethod();
			} else if (levelsScrollView.GetComponent<SpringPanel>().target.x <= -2985f && levelsScrollView.GetComponent<SpringPanel>().target.x >= -3115f) {
				levelsScrollView.GetComponent<SpringPanel>().target.x = -2615f;
				levelsScrollView.GetComponent<SpringPanel>().enabled = true;
				currentLevelClicked = 6;
				isNotFromNextPreviousButtons = true;
				levelmethod();
			}
		}
		#endregion

		#region REGIONS

		/// <summary>
		/// Slides the UI camera's x from 4000 to 2000 through tweenPanel.
		/// </summary>
		public void backToRegionMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
			tweenPanel(4000,2000);
		}

		/// <summary>
		/// Saves the slider value times 10, the inverse of the division done in Awake; for example
		/// slider 0.35 saves 3.5.
		/// </summary>
		public void rotationSenstivitySliderMethod()
		{
			PlayerPrefs.SetFloat("RotationSenstibity",rotationSenstivitySlider.value * 10);
		}

		/// <summary>
		/// Adds a temporary TweenPosition to cameraUI that runs from fromX to toX on the x axis
		/// only, and destroys it after 1 s so the next call can add a new one.
		/// </summary>
		void tweenPanel(float fromX, float toX)
		{
			cameraUI.AddComponent<TweenPosition>();
			cameraUI.GetComponent<TweenPosition>().from = new Vector3(fromX,0f,0f);
			cameraUI.GetComponent<TweenPosition>().to = new Vector3(toX,0f,0f);
			cameraUI.GetComponent<TweenPosition>().PlayForward();
			Destroy(cameraUI.GetComponent<TweenPosition>(),1f);
		}

		/// <summary>
		/// Adds a temporary TweenAlpha to the given object and plays it. waitAndDeactivate then
		/// removes it and sets the object's active state.
		/// </summary>
		void tweenAlpha(GameObject tweenGameobject, float fromValue, float toValue, bool setActive)
		{
			tweenGameobject.AddComponent<TweenAlpha>();
			tweenGameobject.GetComponent<TweenAlpha>().from = fromValue;
			tweenGameobject.GetComponent<TweenAlpha>().to = toValue;
			tweenGameobject.GetComponent<TweenAlpha>().PlayForward();
			StartCoroutine(waitAndDeactivate(tweenGameobject,setActive));
		}

		/// <summary>
		/// After 1 s, removes the TweenAlpha and then sets the object's active state to setActive.
		/// </summary>
		IEnumerator waitAndDeactivate(GameObject GO, bool setActive)
		{
			yield return new WaitForSeconds(1f);

			Destroy(GO.GetComponent<TweenAlpha>());
			GO.SetActive(setActive);
		}

		#endregion


		#region OnDestroy
		/// <summary>
		/// Clears the static flag when this menu object is destroyed, for example on scene change;
		/// Start sets it back to true.
		/// </summary>
		void OnDestroy()
		{
			setSoundSprites = false;
		}
		#endregion
		
		/// <summary>
		/// Toggles the map setting. The two On/Off pairs always show opposite states, map01On when
		/// the map is on and map02On when it is off, and the choice is saved as MapOn 1 or 0 to
		/// match Start.
		/// </summary>
		public void mapSettingMethod()
		{
			if(mapIsOn)
			{
				map01On.SetActive(false);
				map01Off.SetActive(true);
				map02On.SetActive(true);
				map02Off.SetActive(false);
				mapIsOn = false;
				PlayerPrefs.SetInt("MapOn",0);
			} else {
				map01On.SetActive(true);
				map01Off.SetActive(false);
				map02On.SetActive(false);
				map02Off.SetActive(true);
				mapIsOn = true;
				PlayerPrefs.SetInt("MapOn",1);
			}
		}

		public void moreGameMethod()
		{
			Application.OpenURL (Links.MORE_GAMES);
		}

		public void rateUsMethod()
		{
			Application.OpenURL (Links.GOOGLE_PLAY);
		}

		#region STORE_METHODS

		/// <summary>
		/// sceneCounter becomes 4 at once, so Escape on the store runs backToMenuFromStore.
		/// </summary>
		public void storeButtonMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
			StartCoroutine(waitOnStoreButton());
			sceneCounter = 4;
		}
	
		/// <summary>
		/// Tweens the logo and play button out, then after 0.5 s shows the store panel and slides
		/// in its weapons and medic sections.
		/// </summary>
		IEnumerator waitOnStoreButton()
		{
			logo.GetComponent<TweenScale>().PlayForward();
			logo.GetComponent<TweenPosition>().PlayForward();
			playButton.GetComponent<TweenPosition>().PlayForward();
			playButton.GetComponent<TweenAlpha>().PlayForward();
			
			yield return new WaitForSeconds(0.5f);
			playButton.GetComponent<TweenAlpha>().PlayForward();
			storePanel.SetActive(true);
			storeBG.GetComponent<TweenAlpha>().PlayForward();
			storeWeaponsPanel.GetComponent<TweenPosition>().PlayForward();
			storeMedicPanel.GetComponent<TweenPosition>().PlayForward();
		}

		/// <summary>
		/// Leaves the store for the main menu (state 1).
		/// </summary>
		public void backToMenuFromStore()
		{
			sceneCounter = 1;

			StartCoroutine(waitOnBackToMenu());
		}
	
		IEnumerator waitOnBackToMenu()
		{
			playButton.GetComponent<TweenAlpha>().PlayReverse();
			storeBG.GetComponent<TweenAlpha>().PlayReverse();
			storeWeaponsPanel.GetComponent<TweenPosition>().PlayReverse();
			// With the medic panel's tween delay set to 0, it leaves together with the weapons
			// panel inside the 0.5 s wait.
			storeMedicPanel.GetComponent<TweenPosition>().delay = 0f;
			storeMedicPanel.GetComponent<TweenPosition>().PlayReverse();
			yield return new WaitForSeconds(0.5f);
			playButton.GetComponent<TweenAlpha>().PlayReverse();
			storePanel.SetActive(false);
			logo.GetComponent<TweenScale>().PlayReverse();
			logo.GetComponent<TweenPosition>().PlayReverse();
			playButton.GetComponent<TweenPosition>().PlayReverse();
			playButton.GetComponent<TweenAlpha>().PlayReverse();
		}

		#region WEAPONS

		/// <summary>
		/// Store weapon buttons are named 2 to 5. They map to four weapons at prices 500, 1000,
		/// 1500 and 2000, each bought only while its key is below 1. Any other numeric name does
		/// nothing.
		/// </summary>
		public void weaponsStoreMethod()
		{
			int weaponButtonName = Int32.Parse(UIButton.current.name);

			switch(weaponButtonName)
			{
				case 2:
					if(PlayerPrefs.GetInt("unlockedRapture") < 1)
					{
						unlockWeapon(500,weapon01Labels,"unlockedRapture");
					}
					break;
				case 3:
					if(PlayerPrefs.GetInt("unlockedM16") < 1)
					{
						unlockWeapon(1000,weapon02Labels,"unlockedM16");
					}
					break;
				case 4:
					if(PlayerPrefs.GetInt("unlockedShotGun") < 1)
					{
						unlockWeapon(1500,weapon03Labels,"unlockedShotGun");
					}
					break;
				case 5:
					if(PlayerPrefs.GetInt("unlockedGrenade") < 1)
					{
						unlockWeapon(2000,weapon04Labels,"unlockedGrenade");
					}
					break;
			}
		}

		/// <summary>
		/// Refreshes the points label from the saved value.
		/// </summary>
		void SetPoints()
		{
			pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
		}

		/// <summary>
		/// Charges weaponPrice if the saved points cover it, sets the weapon's key to 1 and swaps
		/// its labels. Otherwise it shows the not-enough-points pop-up. For example 1200 points
		/// buying at 1000 leaves 200; 900 points shows the pop-up and changes nothing.
		/// </summary>
		void unlockWeapon( int weaponPrice, GameObject[] currentWeapon, string unlockedWeaponString)
		{
			if(PlayerPrefs.GetInt("Points") >= weaponPrice)
			{
				PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points") - weaponPrice);
				pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
				PlayerPrefs.SetInt(unlockedWeaponString,1);
				currentWeapon[0].gameObject.SetActive(true);
				currentWeapon[1].gameObject.SetActive(false);
			} else {
				popUp.SetActive(true);
			}
		}

		/// <summary>
		/// GetComponentsInChildren includes the object's own Transform first, so index 0 is the
		/// weapon object itself and index 1 is the first Transform below it.
		/// </summary>
		void setWeaponLabels(GameObject weapon)
		{
			Transform [] reqLabels = weapon.GetComponentsInChildren<Transform>();
			reqLabels[0].gameObject.SetActive(true);
			reqLabels[1].gameObject.SetActive(false);
		}
		#endregion

		#region MEDIC

		/// <summary>
		/// Medic buttons are named 1 to 3. They cost 2500, 5000 or 10000 points and add 1, 3 or 4
		/// kits. When points fall short, the pop-up shows and nothing is charged.
		/// </summary>
		public void medicKitMethod()
		{
			int medicKitID = Int32.Parse(UIButton.current.name);

			switch(medicKitID)
			{
				case 1:
					if(PlayerPrefs.GetInt("Points") >= 2500)
					{
						// The kit count is saved before the points are deducted; both happen only
						// after the balance check passes.
						PlayerPrefs.SetInt("MedicKits",PlayerPrefs.GetInt("MedicKits") + 1);
						PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points") - 2500);
						pointsLabel.text = PlayerPrefs.GetInt("Points").ToString(); 
					} else {
						popUp.SetActive(true);
					}
				break;
				case 2:
					if(PlayerPrefs.GetInt("Points") >= 5000)
					{
						PlayerPrefs.SetInt("MedicKits",PlayerPrefs.GetInt("MedicKits") + 3);
						PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points") - 5000);
						pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
					} else {
						popUp.SetActive(true);
					}
				break;
				case 3:
					if(PlayerPrefs.GetInt("Points") >= 10000)
					{
						PlayerPrefs.SetInt("MedicKits",PlayerPrefs.GetInt("MedicKits") + 4);
						PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points") - 10000);
						pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
					} else {
						popUp.SetActive(true);
					}
					break;
			}
		}
		#endregion

		/// <summary>
		/// Closes the pop-up, fades the store sections and hides the get-coins button, then after
		/// 0.5 s opens the coin-purchase panel.
		/// </summary>
		public void getCoinsMethod()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
			popUp.SetActive(false);
			StartCoroutine(waitOnGetCoins());
		}
		
		IEnumerator waitOnGetCoins()
		{
			storeWeaponsPanel.GetComponent<TweenAlpha>().PlayForward();
			storeMedicPanel.GetComponent<TweenAlpha>().PlayForward();
			getCoinsButton.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			purchaseCoinsPanel.SetActive(true);
			purchaseCoinsPanel.GetComponent<TweenAlpha>().PlayForward();
			purchaseCoinsPanel.GetComponent<TweenScale>().PlayForward();
		}

		public void backToStoreFromPurchase()
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
			StartCoroutine(waitOnBackToStore());
		}

		/// <summary>
		/// Reverses the purchase panel's tweens and waits 0.5 s before it hides the panel, then
		/// brings back the get-coins button and the store sections.
		/// </summary>
		IEnumerator waitOnBackToStore()
		{
			purchaseCoinsPanel.GetComponent<TweenAlpha>().PlayReverse();
			purchaseCoinsPanel.GetComponent<TweenScale>().PlayReverse();
			yield return new WaitForSeconds(0.5f);
			purchaseCoinsPanel.SetActive(false);
			getCoinsButton.SetActive(true);
			storeWeaponsPanel.GetComponent<TweenAlpha>().PlayReverse();
			storeMedicPanel.GetComponent<TweenAlpha>().PlayReverse();
			getCoinsButton.GetComponent<TweenAlpha>().PlayReverse();
		}

		/// <summary>
		/// Hides the pop-up shown by unlockWeapon or medicKitMethod when points fall short.
		/// </summary>
		public void closePopUp()
		{
			popUp.SetActive(false);
		}
		#endregion

}
