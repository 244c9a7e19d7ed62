using UnityEngine;

public class TreeMovement : MonoBehaviour {

	public float objectSpeed = 0.3f; //so in a full second moves 0.3 of a unit

	// Update is called once per frame
	void Update () {
		//moves the baddie locally by object speed regardless of framrate
		transform.Translate( 0, 0, objectSpeed * Time.deltaTime);
	}
}
