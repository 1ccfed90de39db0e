/*
 * Counts scene loads to decide when to turn on the WebAd object, and requests an interstitial on a
 * load while the counter is exactly zero. Returning to a menu, review or board scene right after a
 * game level adds one. Reloading the same level adds one, and advancing to the next level adds
 * two. Repeat loads of the same level within half a second are ignored.
 */
using UnityEngine;


public class AdPositioning : MonoBehaviour {


	public static int lastLevel = -1;
	static float timeBetweenLoads = 0.5f;
	private int count=0;
	public int attempts = 4;
	public GameObject WebAd;
	float lastLoad;
	
	void Update(){

	}
	
	void OnLevelWasLoaded( int level )
	{

		print("Level "+ level + " was loaded");
		
		if (level == lastLevel && Time.time - lastLoad < timeBetweenLoads)
		{
			print("Too soon!");
			return;
		}	
			
		if (count == 0 && Application.internetReachability != NetworkReachability.NotReachable)
		{
			print("AdPositioning requests Interstitial on load of level " + level);
			AdmobAd.Instance().LoadInterstitialAd(true);
		}
		switch(level){
			case /*Board*/21:
			case /*Review*/22:
			case /*MainMenu*/0:
				if (lastLevel > 0 && lastLevel <= 20) // Just game
				{
					count++;
				}
				break;
				
			default:
				if(level == lastLevel)
				{
					count++;
				}
				else if (level == lastLevel + 1)
				{
					// With attempts = 4, two straight level advances go 0 → 2 → 4 and trigger the
					// ad.
					count+=2;
				}
				break;
		}
		lastLevel = level;
		if(count >= attempts) {
			if(WebAd){
				WebAd.SetActive(true);
			}
			// Parking at -1 skips the interstitial request on the next load, since that check
			// needs exactly zero.
			count = -1;
		}
		lastLoad = Time.time;
	}

}
