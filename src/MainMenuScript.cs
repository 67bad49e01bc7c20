/*
 * Holds music and sound volumes on a 0–100 scale, loaded from PlayerPrefs with 100 as default.
 * Both are saved before switching to EnduranceMode or MenuScene. The X button resumes play through
 * PauseScript on "Main Camera".
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public float musicVolume;
	public float soundVolume;
	// Use this for initialization
	void Start () {
		musicVolume = PlayerPrefs.GetFloat("musicvol", 100);
		soundVolume = PlayerPrefs.GetFloat("soundvol", 100);
	}
	
	// Update is called once per frame
	void Update () {
		
	} 

	public void playGameInstance(){
		// Saving before LoadLevel lets the next scene's Start read the current values.
		PlayerPrefs.SetFloat("musicvol", musicVolume);
		PlayerPrefs.SetFloat("soundvol", soundVolume);
		Application.LoadLevel("EnduranceMode");
	}

	public void backToMenu(){
		PlayerPrefs.SetFloat("musicvol", musicVolume);
		PlayerPrefs.SetFloat("soundvol", soundVolume);
		Application.LoadLevel("MenuScene");
	}

	public void xButtonClicled(){
		GameObject cameraObject = GameObject.Find ("Main Camera");
		PauseScript script = cameraObject.GetComponent<PauseScript>();
		script.unpauseMyGame();
	}
}
