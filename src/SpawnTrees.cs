/*
 * Once a second, places one random vegetation prefab at one or two of four spawn points, chosen
 * independently so both may coincide.
 */
using UnityEngine;

public class SpawnTrees : MonoBehaviour {

	public GameObject[] vegetation;
	public GameObject point1tree;
	public GameObject point2tree;
	public GameObject point3tree;
	public GameObject point4tree;
	private float Timer;

	void Awake()
	{
		// Keep track of the min time between spawns 
		Timer = Time.time + Random.Range(1, 2);
	}
	// Update is called once per frame
	void Update () {
		Trees ();
	}
	// Use this for initialization
	void Start () {
		
	}

	public void Trees ()
	{
		// Rolled every frame but used only once the timer has passed; both copies share this
		// prefab.
		int index = Random.Range(0, vegetation.Length); // mozliwe prefaby
		GameObject veg = vegetation[index]; 
		// Integer Range excludes 3, giving one or two trees.
		int zakres = Random.Range(1, 3);
		if (Timer < Time.time)
		{
			for (int i = 0; i < zakres;i++)
			{
				int pointIndex = Random.Range(1, 5);
				if(pointIndex == 1)
				{
					Instantiate(veg, point1tree.transform.position, veg.transform.rotation);
				}
				if (pointIndex == 2)
				{
					Instantiate(veg, point2tree.transform.position, veg.transform.rotation);
				}
				if (pointIndex == 3)
				{
					Instantiate(veg, point3tree.transform.position, veg.transform.rotation);
				}
				if (pointIndex == 4)
				{
					Instantiate(veg, point4tree.transform.position, veg.transform.rotation);
				}
			}
			// Integer Range(1,2) always returns 1, so batches come one second apart.
			Timer = Time.time + Random.Range(1, 2);
		}
	}
}
