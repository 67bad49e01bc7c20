/*
 * Decoy target that loops forever through random points in the play field. An arrow hit only
 * triggers the fade effect and sound and destroys it, with no call to the point system. Start must
 * find TargetGenerate first, because generatePath asks it for points.
 */
using UnityEngine;

public class IllusionBehaviourScript : MonoBehaviour {
	
	private TargetGenerate scriptGenerate;

	private Vector3[] path;
	private int numberOfSubPaths;
	// Use this for initialization
	void Start () {
		GameObject targetGenerator = GameObject.Find("TargetGenerator");
		scriptGenerate = targetGenerator.GetComponent<TargetGenerate>();
		generatePath();
	}
	
	public void eraseTarget(){
		GameObject targetGenerator = GameObject.Find ("TargetGenerator");
		targetGenerator.GetComponent<EffectsLauncher> ().spawnEffectAtLocation (this.transform.position, EffectsLauncher.TARGETDISAPPEAR);
		targetGenerator.GetComponent<EffectsLauncher> ().playSoundOnPlayer (EffectsLauncher.SOUNDFADE);
		Destroy (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("Arrow")) {
			eraseTarget();
		}
	}
	
	private void generatePath(){
		// Random.Range excludes the int maximum, so there are 2 to 9 points. The extra last slot
		// copies path[0] to close the loop.
		int numberOfPos = Random.Range (2, 10);
		path = new Vector3[numberOfPos + 1];
		for (int i = 0; i < numberOfPos; i++) {
			path [i] = scriptGenerate.getPointInGameField ();
		}
		path [numberOfPos] = path [0];
		this.transform.position = path[0];
		numberOfSubPaths = numberOfPos;
		moveAlongPath (0);
	}
	
	private void moveAlongPath(int n){
		int nextPath;
		// Once n reaches the closing slot, the next leg wraps to 0, so movement continues until
		// the target is destroyed.
		if(n >= numberOfSubPaths) {
			nextPath = 0;
		}
		else{
			nextPath = n + 1;
		}
		iTween.MoveTo(gameObject, iTween.Hash("position", path[n], "easeType", "linear", "speed", 10, "oncomplete", "moveAlongPath", "oncompleteparams", nextPath));
	}
}
