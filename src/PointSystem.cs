using UnityEngine;

public class PointSystem : MonoBehaviour {
	// Hits in a row, shared by all targets.
	public static int consecutive = 0;
	public int points = 0;

	public void addPoints(int amount){
		points = points + amount;
	}
}
