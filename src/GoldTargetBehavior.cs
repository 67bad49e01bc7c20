/*
 * Gold bonus target: an arrow hit adds 500 points, bumps the shared consecutive counter, plays the
 * gold effect and sound, and destroys it; otherwise it fades out after 15 seconds. The caller
 * picks a movement mode. setCenterPosition makes Update orbit a point, setSaw bounces it
 * vertically with iTween, and setSlide runs a seven-point zigzag, then destroys it. The state
 * field only gates the orbit.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class GoldTargetBehavior : MonoBehaviour {

	public static int STATE_CHILLING = 1;
	public static int STATE_ROTATING = 2;
	
	private int state = STATE_CHILLING;
	
	private Vector3[] path;
	private PointSystem pointsSystemScript;
	
	private Vector3 centerPosition;
	// Use this for initialization
	void Start () {
		GameObject timerEasyObject = GameObject.Find("TimerContainer");
		pointsSystemScript = timerEasyObject.GetComponent<PointSystem>();
		Invoke("eraseTarget",15f);
	}
	
	/// <summary>
	/// Stores the current position as centerPosition and shifts the object 2 units along +x, giving
	/// a 2-unit radius around that center; state is left unchanged.
	/// </summary>
	public void setInitial () {
		centerPosition = new Vector3();
		centerPosition.Set(this.transform.position.x, this.transform.position.y, this.transform.position.z);
		Vector3 pos = new Vector3(this.transform.position.x + 2, this.transform.position.y, this.transform.position.z);
		this.transform.position = pos;
	}
	
	public void eraseTarget(){
		GameObject targetGenerator = GameObject.Find ("TargetGenerator");
		targetGenerator.GetComponent<EffectsLauncher> ().spawnEffectAtLocation (this.transform.position, EffectsLauncher.TARGETDISAPPEAR);
		targetGenerator.GetComponent<EffectsLauncher> ().playSoundOnPlayer (EffectsLauncher.SOUNDFADE);
		Destroy (this.gameObject);
	}
	
	public void setCenterPosition (Vector3 point) {
		centerPosition = point;
		state = STATE_ROTATING;
	}
	
	public void setSaw () {
		// Moves down 6 units and back in a repeating ping-pong at speed 6, starting after 0.1
		// seconds.
		iTween.MoveBy(gameObject, iTween.Hash("y", -6, "easeType", "easeInOutExpo", "loopType", "pingPong", "speed", 6, "delay", 0.1));
		state = STATE_CHILLING;
	}
	
	// Update is called once per frame
	void Update () {
		if (state == STATE_ROTATING) {
			// Orbits at 100 degrees per second about the Vector3.back axis through centerPosition.
			this.transform.RotateAround (centerPosition, Vector3.back, 100 * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("Arrow")) {
			
			pointsSystemScript.addPoints(500);
			// consecutive is static, so every hit target updates the same counter.
			PointSystem.consecutive =  PointSystem.consecutive + 1;
			GameObject targetGenerator = GameObject.Find ("TargetGenerator");
			targetGenerator.GetComponent<EffectsLauncher>().spawnEffectAtLocation(this.transform.position, EffectsLauncher.GOLDTARGETHIT);
			targetGenerator.GetComponent<EffectsLauncher>().playSoundOnPlayer(EffectsLauncher.SOUNDHITGOLD);
			Destroy (this.gameObject);
		}
	}
	
	public void setSlide (Vector3 pos) {
		state = STATE_CHILLING;
		// Zigzag of three 40-unit rows, each 2 units lower; for pos (0,10,0) the points are
		// (40,10),(40,8),(0,8),(0,6),(40,6),(40,4),(0,4).
		path = new Vector3[7];
		path [0] = new Vector3 (pos.x + 40f, pos.y, pos.z);
		path [1] = new Vector3 (pos.x + 40f, pos.y - 2, pos.z);
		path [2] = new Vector3 (pos.x, pos.y - 2, pos.z);
		path [3] = new Vector3 (pos.x, pos.y - 4, pos.z);
		path [4] = new Vector3 (pos.x + 40f, pos.y - 4, pos.z);
		path [5] = new Vector3 (pos.x + 40f, pos.y - 6, pos.z);
		path [6] = new Vector3 (pos.x, pos.y - 6, pos.z);
		moveAlongPath (0);
	}
	
	private void moveAlongPath(int n){
		if (n == 7) {
			Destroy(this.gameObject);
		}
		
		else {
			// On completion iTween calls moveAlongPath with n+1, chaining each leg; reaching 7
			// destroys the target.
			iTween.MoveTo(gameObject, iTween.Hash("position", path[n], "easeType", "linear", "speed", 10, "oncomplete", "moveAlongPath", "oncompleteparams", n+1));
		}
	}
}
