using UnityEngine;

public class spawnCar : MonoBehaviour {

	public GameObject[] enemies;
	public GameObject point1;
	public GameObject point2;
	public GameObject point3;
	public GameObject point4;
	private float Timer;
	public TimeScore scoreScript;
	void Start()
	{
		scoreScript = GameObject.FindGameObjectWithTag("score").GetComponent<TimeScore>();
	}
	void Awake()
	{
		// Keep track of the min time between spawns 
			Timer = Time.time + Random.Range(1f, 2f);
	}
	// Update is called once per frame
	void Update () {
		Enemy ();
	}

	//Creates enemies
	public void Enemy ()
	{
		// Awake sets the first delay to a random 1 to 2 seconds, but later delays are always
		// exactly 1 second because integer Random.Range excludes the max.
		if (Timer < Time.time)
		{
			// Integer Random.Range excludes the max, so amount is always 1.
			int amount = Random.Range(1, 3);
			int[] laneArray = new int[amount]; // list of lanes
			// Picks amount distinct lane indices. laneArray starts filled with zeros, so index 0
			// always counts as used and is never chosen; lanes 1 to 4 remain.
			for (int j = 0; j < amount; j++) // this for loop and the while loop prohibited the car from being spawned on the same lane if the amount int is greater than 1
			{
				int index = Random.Range(0, 5); // lane index
				bool lanehere = false;
				foreach (int lane in laneArray)
				{
					if (lane == index)
					{
						lanehere = true;
					}
				}
				// Retries until a lane not yet taken this round is found; with at most four free
				// lanes and amount under 5 this terminates.
				while (lanehere)
				{
					index = Random.Range(0, 5);
					lanehere = false;
					foreach (int lane in laneArray)
					{
						if (lane == index)
						{
							lanehere = true;
						}
					}
				}
				laneArray[j] = index;
				int enemyIndex = Random.Range(0, enemies.Length); // mozliwe prefaby
				GameObject enemy = enemies[enemyIndex]; // bierzemy losowy
			if(index == 1) //if this lane was not used prior to this instance create an enemy at that position in the x axis
			{
				Instantiate(enemy, point1.transform.position, Quaternion.identity);
			}
			if (index == 2)
			{
				Instantiate(enemy, point2.transform.position, Quaternion.identity);
			}
			if (index == 3)
			{
				Instantiate(enemy, point3.transform.position, Quaternion.identity);
			}
			if (index == 4)
			{
				Instantiate(enemy, point4.transform.position, Quaternion.identity);
			}
		}
			int wait1 = 1;int wait2 = 2; //the min and  max time for a new car to spawn
			Timer = Time.time + Random.Range(wait1, wait2); //starts the recound from now to the max time before a new enemy is spawned
		}
	}

}
