// A plain stand-in for the iTween plug-in, which can't be had here: Hash, and MoveTo along the
// ease-out-elastic curve, run frame by frame by a component on the target.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutElastic }

	private Vector3 from;
	private Vector3 to;
	private float duration;
	private float elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = (Vector3)args["position"];
		tween.duration = System.Convert.ToSingle(args["time"]);
	}

	void Update () {
		if (elapsed >= duration) {
			return;
		}
		elapsed += Time.deltaTime;
		transform.position = elapsed >= duration ? to : from + (to - from) * EaseOutElastic(elapsed / duration);
	}

	// Rises past 1 and swings back to settle on it; 0 at t = 0, 1 at t = 1.
	private static float EaseOutElastic(float t) {
		return (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((10 * t - 0.75) * 2 * System.Math.PI / 3) + 1);
	}
}
