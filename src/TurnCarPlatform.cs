using UnityEngine;

public class TurnCarPlatform : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 axis = new Vector3(0,5,0);
		// Rotates half a degree per frame, so turning speed follows frame rate; only the axis
		// direction of the vector matters.
		gameObject.transform.Rotate(axis, 0.5f );
	}
}
