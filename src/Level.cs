/*
 * Holds a level's locked flag, true at first; unlock clears it and logs the object's name.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	public bool locked = true;

	void unlock () {
		locked = false;
		print(name + " unlocked");
	}
}
