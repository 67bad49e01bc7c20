// A small stand-in for the CFX effect pool, which no registry serves: loaded once its Start has run.
using UnityEngine;

public class CFX_SpawnSystem : MonoBehaviour {
	static CFX_SpawnSystem loadedPool;

	public static bool AllObjectsLoaded => loadedPool?.destroyed == false;

	public static GameObject GetNextObject(GameObject sourceObj, bool activateObject) => new GameObject(sourceObj.name + "(Clone)");

	void Start() {
		loadedPool = this;
	}
}
