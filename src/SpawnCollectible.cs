/*
 * Every 30 seconds, this alternately spawns the collectible or skips, so one appears at about 30
 * seconds and then every 60.
 */
using UnityEngine;

public class SpawnCollectible : MonoBehaviour {

	public GameObject collectible;
	private float timeElapsed;
	private float spawnCycle = 30;
	private bool spawnPowerup = true;
	// Update is called once per frame
	void Update () {
		timeElapsed += Time.deltaTime;
		if(timeElapsed > spawnCycle) {
			if(spawnPowerup) {
				// Integer Range excludes 4, so x lands on -3 to 3.
				Vector3 pos = new Vector3(Random.Range(-3,4), .55f, 35);
				Instantiate(collectible, pos, Quaternion.identity);
			}
			timeElapsed -= spawnCycle;
			spawnPowerup = !spawnPowerup;
		}
	}
}
