using UnityEngine;

public class SpawnFence : MonoBehaviour {

	public GameObject fence;
	public GameObject point1;
	public GameObject point2;
	private float timeLeft;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
        {
			Instantiate (fence, point1.transform.position, fence.transform.rotation);
			Instantiate (fence, point2.transform.position, fence.transform.rotation);
			// Reset rather than accumulate, so a long frame never spawns extra fence pairs;
			// timeLeft starts at zero, so the first pair appears immediately.
			timeLeft = 0.49f;
        }
	}
}
