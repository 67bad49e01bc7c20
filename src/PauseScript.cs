using UnityEngine;

public class PauseScript : MonoBehaviour {

	public void unpauseMyGame(){
		// Time runs again: things move and timers count.
		Time.timeScale = 1;
	}
}
