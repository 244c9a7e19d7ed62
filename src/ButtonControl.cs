using UnityEngine;

public class ButtonControl : MonoBehaviour {
	public float speed = 5;
	private float horizontalInput;

	// Update is called once per frame
	void Update () {
		// Moves sideways along world x; an input of 0 stops the car.
		transform.position += new Vector3(horizontalInput * speed * Time.deltaTime, 0, 0);
	}

	public void StartMove(float horizontalInput) {
		this.horizontalInput = horizontalInput;
	}
}
