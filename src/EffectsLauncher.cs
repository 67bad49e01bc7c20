/*
 * Spawns particle effects at given positions, turns a wind particle emitter on or off on one side
 * of the field, and plays named sounds through MasterAudio. Effect constants index into the
 * effects array, and sound constants are the names passed to MasterAudio. Other behaviours reach
 * it through the "TargetGenerator" object. Sound volume comes from the MainMenuScript found in the
 * scene.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class EffectsLauncher : MonoBehaviour {
	public GameObject[] effects;

	/// <summary>
	/// Each effect constant is an index into effects, so the inspector order of that array must
	/// match these numbers.
	/// </summary>
	public static int TARGETSPAWN = 0;
	public static int TARGETDISAPPEAR = 1;
	public static int TARGETHIT = 2;
	public static int NEGATIVETARGETHIT = 3;
	public static int POSITIVEBONUSHIT = 4;
	public static int GOLDTARGETHIT = 5;
	public static int NEGATIVEBONUSHIT = 6;

	public GameObject windfx;
	public static Vector3 windPos;
	public static Quaternion windRot;

	public static string SOUNDDRAWBOW = "drawbow";
	public static string SOUNDSHOOTARROW = "shootbow";
	public static string SOUNDHITTARGET = "hitnormal";
	public static string SOUNDHITBONUS = "hitbonus";
	public static string SOUNDHITGOLD = "hitgold";
	public static string SOUNDHITNEGATIVE = "hitnegative";
	public static string SOUNDFADE = "vanish";
	public static string SOUNDBONUSSPAWN = "spawngold";
	public static string SOUNDTIMETICK = "StopWatch";

	public void spawnEffectAtLocation(Vector3 location, int effect){
		// Nothing spawns until the spawn system has loaded. If GetNextObject returns null, the
		// effect is skipped.
		if (CFX_SpawnSystem.AllObjectsLoaded) {
			GameObject effectObject = CFX_SpawnSystem.GetNextObject (effects [effect], true);

			if (effectObject != null) {
				effectObject.transform.position = location;
			}
		}
	}

	public void spawnWindInDirection(float direction){


		// A negative direction puts the emitter at x=4 facing forward. Zero or positive puts it at
		// x=-4 facing back.
		if (direction < 0) {
			windPos = new Vector3 (4, 12, 14);
			windRot = Quaternion.LookRotation(Vector3.forward);
		} else {
			windPos = new Vector3 (-4, 12, 14);
			windRot = Quaternion.LookRotation (Vector3.back);
		}
		windfx.transform.position = windPos;
		windfx.transform.rotation = windRot;
		ParticleSystem ps = windfx.GetComponent<ParticleSystem> ();
		ps.enableEmission = true; 
	}

	public void disableWind(){
		ParticleSystem ps = windfx.GetComponent<ParticleSystem> ();
		ps.enableEmission = false;
		windfx.transform.position = new Vector3 (-4, -12, 14);
	}
	public void playSoundOnPlayer(string soundName){
		GameObject menuObject = GameObject.Find("dfguimethodsplacer");
		MainMenuScript menuScript = menuObject.GetComponent<MainMenuScript> ();
		// soundVolume is on a 0–100 scale, so 75 becomes 0.75 here; this needs a
		// "dfguimethodsplacer" object carrying MainMenuScript.
		float finalVolume = menuScript.soundVolume/100.0f;
		MasterAudio.PlaySound (soundName, finalVolume);
		
	}
	void Start () {
		// Sets an initial wind pose; spawnWindInDirection overwrites both values.
		windPos = new Vector3 (4, 14, 15);
		windRot = Quaternion.LookRotation(Vector3.forward);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
