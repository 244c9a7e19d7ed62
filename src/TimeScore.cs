/*
 * Empty component; spawnCar fetches it from the object tagged score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeScore : MonoBehaviour {
	
}
