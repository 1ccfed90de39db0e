/*
 * Unlocks objects level1 up to the saved levelMax, raising a missing or zero value to 1.
 */
using UnityEngine;

public class LockLevels : MonoBehaviour {

	void Start () {
		if(PlayerPrefs.GetInt("levelMax") == 0){
			PlayerPrefs.SetInt("levelMax",1);
		}
		for(int i = 1;i < PlayerPrefs.GetInt("levelMax")+1;i++){
			GameObject.Find("level"+i).SendMessage("unlock");
		}
	}
	
	void Update () {
	
	}
}
