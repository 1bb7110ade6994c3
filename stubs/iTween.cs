// Stand-in for iTween: MoveTo with the keys PulaProGol passes; onComplete names no method here, so none is called.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutQuad, easeInCubic }

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new();
		for (int i = 0; i < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		target.AddComponent<iTween>().StartCoroutine(Move(target.transform, args));
	}

	// It starts the frame after its delay, from where the object is then.
	static IEnumerator Move (Transform t, Hashtable args) {
		yield return new WaitForSeconds(Convert.ToSingle(args["delay"]));
		bool local = true.Equals(args["islocal"]);
		Vector3 from = local ? t.localPosition : t.position;
		Vector3 to = args.Contains("position") ? (Vector3)args["position"] : new Vector3(from.x, Convert.ToSingle(args["y"]), from.z);
		EaseType ease = (EaseType)args["easeType"];
		float start = Time.time, p = 0;
		while (p < 1) {
			yield return null;
			p = Math.Min((Time.time - start) / Convert.ToSingle(args["time"]), 1);
			float e = ease == EaseType.easeOutQuad ? p * (2 - p) : ease == EaseType.easeInCubic ? p * p * p : p;
			if (local) t.localPosition = from + (to - from) * e;
			else t.position = from + (to - from) * e;
		}
	}
}
