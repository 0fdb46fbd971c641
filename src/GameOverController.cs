/*
 * Runs the result screen after a level. It reads missionComplete, currentLevel and Score saved by
 * GameController, shows a won or failed label, and writes lasting progress to PlayerPrefs: the
 * unlocked level of the stage played, the next currentLevel, the high score, the score and level
 * achievement tiers, and total points. restartMethod undoes Start's currentLevel step, while
 * nexttMethod relies on it. Two objects are revealed after a two-second delay counted in unscaled
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverController : MonoBehaviour {

	public GameObject missionCompleteLabel;
	public GameObject missionFailedLabel;
	public GameObject nextButton;
	public GameObject highScoreLabe;
	public GameObject acheivmentScore;
	public GameObject acheivmentLevel;
	public UILabel scoreValue;
	public UILabel acheivmentScoreLabel;
	public UILabel acheivmentLevelLabel;

	public bool onceOpen = false;
	public GameObject one;
	public GameObject two;
	
	public float timeroff = 2f;

	void Awake()
	{
		// GameController.Awake removed this listener during play, so the result scene gets it
		// back.
		GameObject.Find("SoundController").AddComponent<AudioListener>();
	}


	// Use this for initialization
	void Start () {
		
		(PlayerPrefs.GetInt("missionComplete") == 1 ? missionCompleteLabel : missionFailedLabel).SetActive(true);

		// A stage's unlocked count rises only on a win at exactly that level. With 3 unlocked,
		// winning level 3 gives 4, while winning level 2 leaves 3. Every stage whose isFromStage
		// flag is 1 is updated.
		if(PlayerPrefs.GetInt("isFromStage01") == 1)
		PlayerPrefs.SetInt("unloackedLevelsStage01",PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage01") ? PlayerPrefs.GetInt("unloackedLevelsStage01") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage01"));

		if(PlayerPrefs.GetInt("isFromStage02") == 1)
		PlayerPrefs.SetInt("unloackedLevelsStage02",PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage02") ? PlayerPrefs.GetInt("unloackedLevelsStage02") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage02"));
		
		if(PlayerPrefs.GetInt("isFromStage03") == 1)
		PlayerPrefs.SetInt("unloackedLevelsStage03",PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage03") ? PlayerPrefs.GetInt("unloackedLevelsStage03") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage03"));

		if(PlayerPrefs.GetInt("isFromStage04") == 1)
		PlayerPrefs.SetInt("unloackedLevelsStage04",PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage04") ? PlayerPrefs.GetInt("unloackedLevelsStage04") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage04"));
		
		if(PlayerPrefs.GetInt("isFromStage05") == 1)
		PlayerPrefs.SetInt("unloackedLevelsStage05",PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage05") ? PlayerPrefs.GetInt("unloackedLevelsStage05") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage05"));

		if(PlayerPrefs.GetInt("isFromStage06") == 1)
		PlayerPrefs.SetInt("unloackedLevelsStage06",PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage06") ? PlayerPrefs.GetInt("unloackedLevelsStage06") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage06"));

		if(PlayerPrefs.GetInt("isFromStage07") == 1)
		PlayerPrefs.SetInt("unloackedLevelsStage07",PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage07") ? PlayerPrefs.GetInt("unloackedLevelsStage07") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage07"));


		// This is checked before the increment below, so a win at level 4 shows Next and a win at
		// level 5 does not.
		nextButton.SetActive(PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") < 5  ? true : false);
		// After a win, currentLevel already points at the next level, so nexttMethod only has to
		// load the Loading scene.
		PlayerPrefs.SetInt("currentLevel" , PlayerPrefs.GetInt("missionComplete") == 1 ? PlayerPrefs.GetInt("currentLevel") +1 : PlayerPrefs.GetInt("currentLevel"));

		// The flag is cleared so the music switch happens once per return from gameplay.
		if(GameController.isFromGamePlay)
		{
			GameObject.Find("SoundController").GetComponent<SoundController>().changeBGClipforMenus();
			GameController.isFromGamePlay = false;
		}
		
		// A tie does not count as a new high score.
		if(PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HighScore"))
		{
			highScoreLabe.SetActive(true);
			PlayerPrefs.SetInt("HighScore" ,PlayerPrefs.GetInt("Score"));
		}

		scoreValue.text = PlayerPrefs.GetInt("Score").ToString();


		// Rewrites the counter with its own value, or with 0 when it is missing, so the key exists
		// before the tier checks.
		PlayerPrefs.SetInt("AcheivedScoreCounter",PlayerPrefs.HasKey("AcheivedScoreCounter")?PlayerPrefs.GetInt("AcheivedScoreCounter"):0);
		scoreAcheivements();
		PlayerPrefs.SetInt("AcheivedLevelCounter",PlayerPrefs.HasKey("AcheivedLevelCounter")?PlayerPrefs.GetInt("AcheivedLevelCounter"):0);
		levelAcheivements();
		
		if(PlayerPrefs.HasKey("Points"))
		{
				// Points add up the score of every finished game.
				PlayerPrefs.SetInt("Points" , PlayerPrefs.GetInt("Points") + PlayerPrefs.GetInt("Score"));
		}
		else
		{
			PlayerPrefs.SetInt("Points" , PlayerPrefs.GetInt("Score"));
		}
	}
	
	// Update is called once per frame
	void Update () {

		// timeroff counts down in unscaled time, so a zero time scale does not stall it. Once it
		// drops below 0, onceOpen is set, and from the next frame on both objects are activated
		// every frame.
		if(timeroff >= 0 && !onceOpen)
		{
			timeroff -= Time.unscaledDeltaTime;
			if(timeroff < 0)
			{
				onceOpen = true;
				
			}
		}else{
			
			this.one.SetActive(true);
			this.two.SetActive(true);		
		}
		
	}
	void show()
	{
				
	}
	
	public void restartMethod()
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		// Start moved currentLevel on after a win; a replay goes back to the level just played.
		PlayerPrefs.SetInt("currentLevel" , PlayerPrefs.GetInt("missionComplete") == 1 ? PlayerPrefs.GetInt("currentLevel") -1 : PlayerPrefs.GetInt("currentLevel"));
		Application.LoadLevel("Loading");
	}
	
	public void mainMenuMethod()
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		Destroy(GameObject.Find("SoundController"));
		Application.LoadLevel("Menu");
	}

	public void nexttMethod()
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		Application.LoadLevel("Loading");
	}

	void scoreAcheivements()
	{

					// Tiers are checked in order and the counter keeps the highest one reached, so
					// each tier is shown only once. A score of 2600 with the counter at 0 passes
					// three tiers, leaving the label at 2500 and the counter at 3.
					if(PlayerPrefs.GetInt("Score") >= 1500 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 1)
				{
					acheivmentScore.SetActive(true);
					acheivmentScoreLabel.text = "1500";		
					PlayerPrefs.SetInt("AcheivedScoreCounter" , 1);				
				}

					if(PlayerPrefs.GetInt("Score") >= 2000 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 2)
				{
					acheivmentScore.SetActive(true);
					acheivmentScoreLabel.text = "2000";
					PlayerPrefs.SetInt("AcheivedScoreCounter" , 2);
				}
					if(PlayerPrefs.GetInt("Score") >= 2500 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 3)
				{
					acheivmentScore.SetActive(true);
					acheivmentScoreLabel.text = "2500";
					PlayerPrefs.SetInt("AcheivedScoreCounter" , 3);
				}
					if(PlayerPrefs.GetInt("Score") >= 3000 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 4)
				{
					acheivmentScore.SetActive(true);
					acheivmentScoreLabel.text = "3000";
					PlayerPrefs.SetInt("AcheivedScoreCounter" , 4);
				}
					if(PlayerPrefs.GetInt("Score") >= 3500 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 5)
				{
					acheivmentScore.SetActive(true);
					acheivmentScoreLabel.text = "3500";
					PlayerPrefs.SetInt("AcheivedScoreCounter" , 5);
				}	
	}
	void levelAcheivements()
	{
				// Only stages 01 to 03 count here. The pattern matches scoreAcheivements: tiers
				// sit at 5, 10, 15 and 20 unlocked levels, each is shown once, and the label ends
				// at the highest tier newly reached.
				if(PlayerPrefs.GetInt("unloackedLevelsStage01") >= 5 || PlayerPrefs.GetInt("unloackedLevelsStage02") >= 5 || PlayerPrefs.GetInt("unloackedLevelsStage03") >= 5)
				{	
					if(PlayerPrefs.GetInt("AcheivedLevelCounter") < 1)
					{
						acheivmentLevel.SetActive(true);
						acheivmentLevelLabel.text = "5";
						PlayerPrefs.SetInt("AcheivedLevelCounter" , 1);
					}		
				}

				if(PlayerPrefs.GetInt("unloackedLevelsStage01") >= 10 || PlayerPrefs.GetInt("unloackedLevelsStage02") >= 10 || PlayerPrefs.GetInt("unloackedLevelsStage03") >= 10)
				{	
					if(PlayerPrefs.GetInt("AcheivedLevelCounter") < 2)
					{
						acheivmentLevel.SetActive(true);
						acheivmentLevelLabel.text = "10";
						PlayerPrefs.SetInt("AcheivedLevelCounter" , 2);
					}
				}
		
				if(PlayerPrefs.GetInt("unloackedLevelsStage01") >= 15 || PlayerPrefs.GetInt("unloackedLevelsStage02") >= 15 || PlayerPrefs.GetInt("unloackedLevelsStage03") >= 15)
				{	
					if(PlayerPrefs.GetInt("AcheivedLevelCounter") < 3)
					{
						acheivmentLevel.SetActive(true);
						acheivmentLevelLabel.text = "15";
						PlayerPrefs.SetInt("AcheivedLevelCounter" , 3);
					}
				}
				if(PlayerPrefs.GetInt("unloackedLevelsStage01") >= 20 || PlayerPrefs.GetInt("unloackedLevelsStage02") >= 20 || PlayerPrefs.GetInt("unloackedLevelsStage03") >= 20)
				{	
					if(PlayerPrefs.GetInt("AcheivedLevelCounter") < 4)
					{
						acheivmentLevel.SetActive(true);
						acheivmentLevelLabel.text = "20";
						PlayerPrefs.SetInt("AcheivedLevelCounter" , 4);
					}
				}
	}
}
