/*
 * Moves one enemy between random destination markers with a NavMeshAgent, turns its body and gun
 * toward the object named PlayerController each frame, and picks its animation from whether it has
 * arrived and how near the player is. Kills and hits on the player reach GameController only
 * through that class's static fields and methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyController : MonoBehaviour {

	public GameObject enemyMesh;
	private NavMeshAgent agent;			
	public GameObject[] agentDesitnationTarget;
	private float currentTime;
	private float enemyFireRate;
	private float enemyCurrentTime;
	public GameObject gunAI;
	private float destinationChangeRate = 10;
	public float health = 1;

	// Use this for initialization
	void Start () {
		currentTime = Time.time;
		enemyCurrentTime = Time.time;
		// Minimum seconds between shots. It grows with the level, so level 5 gives 0.2 + 5 × 0.04
		// = 0.4 s.
		enemyFireRate = 0.2f + PlayerPrefs.GetInt("currentLevel") * 0.04f;
		agent = this.GetComponent<NavMeshAgent>( );		
		// Random.Range with ints excludes its upper bound, so only indices 0 to 3 are drawn, and
		// the array needs at least four markers.
		agent.SetDestination(agentDesitnationTarget[Random.Range(0,4)].transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation,
		                                           Quaternion.LookRotation(GameObject.Find("PlayerController").transform.position - this.transform.position),
		                                           Time.deltaTime * 6);

		gunAI.transform.rotation = Quaternion.Slerp(gunAI.transform.rotation,
		                                           Quaternion.LookRotation(GameObject.Find("PlayerController").transform.position - gunAI.transform.position),
		                                           Time.deltaTime * 3);
		// Once arrived, the enemy squats and fires if the player is within 25 units, and changes
		// destination at most once per destinationChangeRate (10 s); if the player is farther
		// away, it idles. While moving, the run clip starts only when the squat or idle clip is
		// playing.
		if(agent.remainingDistance < 1)
		{
			if(Vector3.Distance(GameObject.Find("PlayerController").transform.position,this.transform.position) < 25)
			{
				enemyMesh.GetComponent<Animation>().Play("Fire_squat");
				if(Time.time > currentTime + destinationChangeRate)
				{
					currentTime = Time.time;
					agent.SetDestination(agentDesitnationTarget[Random.Range(0,4)].transform.position);
				}
			}
			else
			{
				enemyMesh.GetComponent<Animation>().Play("IDLE");
			}
		}
		else
		{
			if (enemyMesh.GetComponent<Animation>().IsPlaying("Fire_squat") || enemyMesh.GetComponent<Animation>().IsPlaying("IDLE"))
			{
				enemyMesh.GetComponent<Animation>().Play("Fire_Runing");
			}
		}
	}


	// Sent by the player's bullets (UFPS). A kill counts toward the goal and the wave, and scores.
	void Damage(float damage)
	{
		health -= damage;
		// With the default health of 1, one hit of 1 or more kills. Each kill also advances
		// waveIndexCounter, which GameController uses to spawn the next pack at 13.
		if(health > 0) return;
		GameController.enemyDeathCounter++;
		GameController.waveIndexCounter++;
		GameController.addScore = true;
		GameController.updateEnemiesCount();
		Destroy(gameObject);
	}


	void fireAtPlayer()
	{
		if(Time.time > enemyCurrentTime + enemyFireRate)
		{ 
			enemyCurrentTime = Time.time;
			RaycastHit hit;
			if (Physics.Raycast (this.transform.position, this.transform.forward, out hit)) 
			{
				Debug.DrawLine (this.transform.position, this.transform.forward,Color.red);
				if(hit.collider.gameObject.name == "Player")
				{
					if(GameController.playerHealthBarWidth > 2)
					{
						// The bar starts 250 wide, so 248 hits bring it to 2, the width
						// GameController treats as the player's death.
						GameController.playerHealthBarWidth = GameController.playerHealthBarWidth-1;
						GameController.updatePlayerHealthBar();
					}
				}
				
			}
		}
	}
}
