using UnityEngine;

public class SpeedUp : MonoBehaviour {
	public	float timer;	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Accumulates scaled time since this component started.
		timer += Time.deltaTime;
	}
}
