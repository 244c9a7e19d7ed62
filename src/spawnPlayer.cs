/*
 * Spawns the car chosen in the garage: the stored car index picks a garage prefab, placed at a
 * fixed start point with unit scale, and its ButtonControl receives Move input.
 */
using UnityEngine;

public class spawnPlayer : MonoBehaviour {
	public GameObject[] garageList;
	public GameObject rotationSpawn;
	public ButtonControl player;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 when the key is absent, so the first garage car is the default; values
		// outside 0 to 4 spawn nothing.
		int selectedCar = PlayerPrefs.GetInt("car");

		if(selectedCar == 0) {
			Vector3 point = new Vector3(0,.686f, -3.041f);
			GameObject clone = Instantiate(garageList[0], point, rotationSpawn.transform.rotation);
			// Forces unit scale on the clone whatever the prefab's scale.
			clone.transform.localScale = new Vector3(1, 1, 1);
			player = clone.GetComponent<ButtonControl>();
		}
		else if (selectedCar == 1) {
			Vector3 point = new Vector3(0,.686f, -3.041f);
			GameObject clone = Instantiate(garageList[1], point, rotationSpawn.transform.rotation);
			clone.transform.localScale = new Vector3(1, 1, 1);
			player = clone.GetComponent<ButtonControl>();
		}
		else if (selectedCar == 2) {
			Vector3 point = new Vector3(0,.686f, -3.041f);
			GameObject clone = Instantiate (garageList[2], point, rotationSpawn.transform.rotation);
			clone.transform.localScale = new Vector3(1, 1, 1);
			player = clone.GetComponent<ButtonControl>();
		}
		else if (selectedCar == 3) {
			Vector3 point = new Vector3(0,.686f, -3.041f);
			// This branch keeps the prefab's own rotation instead of rotationSpawn's.
			GameObject clone = Instantiate (garageList[3], point, garageList[3].transform.rotation);
			clone.transform.localScale = new Vector3(1, 1, 1);
			player = clone.GetComponent<ButtonControl>();
		}
		else if (selectedCar == 4) {
			Vector3 point = new Vector3(0,.686f, -3.041f);
			GameObject clone = Instantiate (garageList[4], point, garageList[3].transform.rotation);
			clone.transform.localScale = new Vector3(1, 1, 1);
			player = clone.GetComponent<ButtonControl>();
		}
    }
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Relies on player, which Start overwrites with the spawned car's ButtonControl.
	/// </summary>
	public void Move(float horizontalInput) {
		player.StartMove(horizontalInput);
	}
}
