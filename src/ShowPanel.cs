/*
 * Puts this object under the canvas-tagged object, then tweens it elastically over one second to
 * the spawn-tagged object's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPanel : MonoBehaviour {
	private Vector3 location;
	void Start () {
		GameObject canvas = GameObject.FindGameObjectWithTag("canvas");
		// Passing false keeps its local layout values.
		this.transform.SetParent(canvas.transform, false);
		GameObject spawnPanel = GameObject.FindGameObjectWithTag("spawn");
		location = spawnPanel.transform.position;
		iTween.MoveTo (this.gameObject, iTween.Hash("position", location, "time", 1,"ignoretimescale", true , "easetype", iTween.EaseType.easeOutElastic));
	}
	// Update is called once per frame
	void Update () {
		
	}
}
