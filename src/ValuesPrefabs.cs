using UnityEngine;

/// <summary>
/// Holds per-car data for inspector editing; the script has no behaviour.
/// </summary>
public class ValuesPrefabs : MonoBehaviour {
	public  int maxSpeed;
	public  int damageHold;
	public	string titleOfCar;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
