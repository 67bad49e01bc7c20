using UnityEngine;

public class TargetGenerate : MonoBehaviour {

	public Vector3 getPointInGameField(){
		// The field that the gold target's slide covers, at the generator's own z.
		return new Vector3 (Random.Range (0f, 40f), Random.Range (4f, 10f), this.transform.position.z);
	}
}
