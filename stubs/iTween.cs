// A small stand-in for iTween, the motion library, which no registry serves: a move runs on a
// component of the moved object, linear whatever its "easeType".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	bool by;
	Vector3 from, to;
	float elapsed, travelled, length = -1;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new();
		for (int i = 0; i < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveBy(GameObject target, Hashtable args) => MoveTo(target, args, true);

	public static void MoveTo(GameObject target, Hashtable args, bool by = false) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.by = by;
	}

	float get(string key) => Convert.ToSingle(args[key]);

	void Update() {
		float late = (elapsed += Time.deltaTime) - get("delay");
		if (late < 0) {
			return;
		}
		if (length < 0) {
			from = transform.position;
			to = by ? from + new Vector3(get("x"), get("y"), get("z")) : (Vector3)args["position"];
			length = (to - from).magnitude;
		}
		// The first frame after the delay moves only for the time left over.
		travelled += get("speed") * Math.Min(Time.deltaTime, late);
		transform.position = travelled < length ? from + (to - from) * (travelled / length) : to;
		if (travelled < length) {
			return;
		}
		if ((string)args["loopType"] == "pingPong") {
			travelled -= length;
			(from, to) = (to, from);
		} else {
			Destroy(this);
			gameObject.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}
}
