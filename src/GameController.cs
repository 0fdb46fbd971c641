/*
 * Sets up a level from the saved currentLevel and then runs it. Start chooses the kill target, the
 * enemy pack, the player spawn and the weapons, and Update then polls static fields that enemies
 * change as they die. Those statics carry kill counts, the health bar width and a score flag
 * between objects, and Start resets them because they outlive scene loads. When the target is met
 * or the bar falls to 2, the result is saved and the GameOver scene loads. The public methods back
 * the pause, resume, restart and menu buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	
	public static int enemyDeathCounter;
	public GameObject pauseButton;
	public GameObject pausePanel;
	public UILabel scoreLabel;
	public static float playerHealthBarWidth;
	public static int waveIndexCounter;
	public static int enemiesShouldDie;
	private GameObject[] enemiesPackToLoad;
	private int enemiesGenerated;
	private int generatedInThisWave;
	public static bool isFromGamePlay;
	private int getRandomeNumber;
	public static bool addScore = false;
	private int score;
	public static int heathMultiplier = 20;
	
	public GameObject scorePrefab;

	public GameObject player;
	public GameObject[] playerPosition;
	public GameObject[] enemyPackToInstantiate01;
	public GameObject[] enemyPackToInstantiate02;
	private GameObject[] spawnThisEnemyPack;
	public GameObject[] weapons;
	void Awake () 
	{
		// Max health is 20 plus 5 per medic kit, so 3 kits give 35.
		GameObject.Find("PlayerController").GetComponent<vp_FPPlayerDamageHandler>().MaxHealth = heathMultiplier + PlayerPrefs.GetInt("MedicKits") * 5;
		if(GameObject.Find("SoundController"))
		{
			// GameOverController.Awake adds this listener back.
			Destroy(GameObject.Find("SoundController").GetComponent<AudioListener>());
		}
		if(PlayerPrefs.GetInt("MapOn") == 0)
		{
			GameObject.Find("RadarCameraMasked").SetActive(false);
		}else{
			GameObject.Find("RadarCameraMasked").SetActive(true);
		}

	}

	// Use this for initialization
	void Start () 
	{	
		// GameOverController reads both keys, so they are cleared before play can set them.
		PlayerPrefs.SetInt("missionComplete" , 0);
		PlayerPrefs.SetInt("Score" , 0);
		
		enemyDeathCounter = 0;
		waveIndexCounter = 0;
		enemiesGenerated = 0;
		generatedInThisWave = 0;
		addScore = false;
		// Level 1 needs 12 kills and each later level needs 2 more, so level 4 needs 12 + 2 × 3 =
		// 18. currentLevel must be at least 1, since it also indexes playerPosition below.
		enemiesShouldDie = PlayerPrefs.GetInt("currentLevel")==1 ? 12 : 12 + ( 2 * (PlayerPrefs.GetInt("currentLevel")-1) ) ;
		playerHealthBarWidth = 250;

		// Even levels use the second pack and odd levels the first.
		if(PlayerPrefs.GetInt("currentLevel") % 2 == 0)
		{
			spawnThisEnemyPack = enemyPackToInstantiate02;
		}
		else
		{
			spawnThisEnemyPack = enemyPackToInstantiate01;
		}
		spawnEnemies(spawnThisEnemyPack);

		
		GameObject.Find("SoundController").GetComponent<SoundController>().changeBGClipforGamePlay();

		isFromGamePlay = true;
		// Levels above 20 reuse spawn markers: level 21 takes index 10, while level 3 takes index
		// 2.
		if(PlayerPrefs.GetInt("currentLevel") -1 >19)
		{
			player.transform.position = playerPosition[PlayerPrefs.GetInt("currentLevel") -11].transform.position;
			generateWeapons(PlayerPrefs.GetInt("currentLevel") -11);
		}
		else
		{	player.transform.position = playerPosition[PlayerPrefs.GetInt("currentLevel") -1].transform.position;
			generateWeapons(PlayerPrefs.GetInt("currentLevel") -1);
		}
	
	
	

		// generateWeapons has already read the markers during Start, so they can be removed after
		// 5 seconds.
		Invoke("destroyPositionsAfterAllocation",5);
		GameObject.Find("EnemiesCountLabel").GetComponent<UILabel>().text =  enemyDeathCounter.ToString() + " / " + enemiesShouldDie.ToString();
	}

	void destroyPositionsAfterAllocation()
	{
		foreach (GameObject playerPos in playerPosition) 
		{
			Destroy(playerPos);
		}

	}
	void Update () 
	{	
		if(Time.frameCount % 30 == 0) System.GC.Collect();

		if( enemyDeathCounter >= enemiesShouldDie || playerHealthBarWidth <= 2)
		{
			// When both conditions hold, the kill check decides the result. GameOverController
			// reads this flag after the 2 second wait.
			PlayerPrefs.SetInt("missionComplete" , enemyDeathCounter >= enemiesShouldDie ? 1 : 0);
			StartCoroutine(waitforPlayertoDie());
		}

		// Every kill adds one, so each 13 kills spawn the pack again, with the size capped by
		// spawnEnemies.
		if(waveIndexCounter == 13)
		{
			waveIndexCounter = 0;
			spawnEnemies(spawnThisEnemyPack);
		}

		addScoreMethod();
	}
	IEnumerator waitforPlayertoDie()
	{
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("GameOver");
	}
	public static void updateEnemiesCount()
	{
		// Shows kills against the target, for example 5 / 12.
		GameObject.Find("EnemiesCountLabel").GetComponent<UILabel>().text =  enemyDeathCounter.ToString() + " / " + enemiesShouldDie.ToString();
	}

	public static void updatePlayerHealthBar()
	{
		GameObject.Find("PlayerHealthBar").GetComponent<UISprite>().width = (int)(playerHealthBarWidth);
	}
	void spawnEnemies(GameObject[] enemies)
	{
		for(int i=0;i<enemies.Length;i++)
		{
			// Spawning stops at the remaining quota. With a target of 14 and a 13-enemy pack, the
			// first call spawns 13 and the second spawns only one.
			if ((i+1) <= enemiesShouldDie - enemiesGenerated) 
			{
				Instantiate(enemies[i]);
				generatedInThisWave ++;
			}
			// The wave's count is folded into enemiesGenerated once, on the last index. An empty
			// array changes nothing.
			if( i+1 == enemies.Length)
			{
				enemiesGenerated = enemiesGenerated + generatedInThisWave;
				generatedInThisWave = 0;
			}
		}
	}

	public void pauseMethod()
	{
		GameObject.Find("GameObjectAds").SendMessage("showChartboostInterstitial");
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		// Time.timeScale is global and carries over into the next scene, which is why
		// restartMethod and mainMenuMethod set it back to 1 before loading.
		Time.timeScale = 0f;
		pausePanel.SetActive(true);
		pauseButton.SetActive(false);
	}

	public void resumeMethod()
	{

		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		Time.timeScale = 1;
		pauseButton.SetActive(true);
		pausePanel.SetActive(false);
	}
	
	public void restartMethod()
	{		

		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		Time.timeScale = 1;
		Application.LoadLevel("Loading");
	}
	
	public void mainMenuMethod()
	{		

		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		Time.timeScale = 1;
		Destroy(GameObject.Find("SoundController"));
		Application.LoadLevel("Menu");
	}

	public void addScoreMethod()
	{
		if(addScore)
		{
			Instantiate(scorePrefab);
			// Each raised flag adds 100 and saves Score for the GameOver scene.
			score+=100;
			scoreLabel.text = score.ToString();
			PlayerPrefs.SetInt("Score" , score);
			addScore = false;
		}
	}

	void generateWeapons(int instantiateAtThisLocation)
	{
		// All weapons appear at the player's spawn marker. weapons needs five entries once every
		// unlock key is set.
		Instantiate(weapons[0],playerPosition[instantiateAtThisLocation].transform.position,playerPosition[instantiateAtThisLocation].transform.rotation);

		if(PlayerPrefs.GetInt("unlockedRapture") > 0) Instantiate(weapons[1],playerPosition[instantiateAtThisLocation].transform.position,playerPosition[instantiateAtThisLocation].transform.rotation);
		if(PlayerPrefs.GetInt("unlockedM16") > 0) Instantiate(weapons[2],playerPosition[instantiateAtThisLocation].transform.position,playerPosition[instantiateAtThisLocation].transform.rotation);
		if(PlayerPrefs.GetInt("unlockedShotGun") > 0) Instantiate(weapons[3],playerPosition[instantiateAtThisLocation].transform.position,playerPosition[instantiateAtThisLocation].transform.rotation);
		if(PlayerPrefs.GetInt("unlockedGrenade") > 0) Instantiate(weapons[4],playerPosition[instantiateAtThisLocation].transform.position,playerPosition[instantiateAtThisLocation].transform.rotation);
	}
	void OnDestroy()
	{
		// Creates HighScore as 0 only when it is missing and never overwrites a saved value.
		if(PlayerPrefs.HasKey("HighScore"))
		{
			return;
		}
		else
		{
			PlayerPrefs.SetInt("HighScore" , 0);
		}
	}
}
