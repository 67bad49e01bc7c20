using UnityEngine;

public class MainOptionsScript : MonoBehaviour {
	public float musicVolume;
	public float soundVolume;

	// Use this for initialization
	void Start () {
		// Reads the same keys, but defaults to 1 when unset.
		musicVolume = PlayerPrefs.GetFloat("musicvol", 1);
		soundVolume = PlayerPrefs.GetFloat("soundvol", 1);
	}
	
	// Update is called once per frame
	void Update () {

	} 
}
