/*
 * Draws a full-screen language picker with IMGUI and hides it while loadingScreen is active. The
 * current language's flag comes first, followed by the flag of each other language from
 * Language.GetLanguages in rows of widthenum. Pressing a flag switches to that language, unless it
 * is the current one. It then shows the loading screen, sends an analytics event and reloads scene
 * 0.
 */
using UnityEngine;

public class LangGIU : MonoBehaviour {
	private Vector2 scrollPosition = Vector2.zero;
	public GUISkin mySkin;
	public GameObject loadingScreen;
	public int widthenum = 5;

	void OnGUI()
	{
		if (loadingScreen != null && loadingScreen.activeSelf)
			return;
		
		GUI.skin = mySkin;
		int offsetHeight = -50;
		GUILayout.BeginArea (new Rect (0.0f, 0.0f, Screen.width, Screen.height+offsetHeight));
		GUILayout.FlexibleSpace ();
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.BeginVertical ();
		GUILayout.BeginHorizontal ();
		GUILayout.Box ( (Texture)Resources.Load("lang_icon") ,GUILayout.Height(100), GUILayout.Width(Screen.width));
		GUILayout.EndHorizontal();
		
		scrollPosition = GUILayout.BeginScrollView(scrollPosition,GUILayout.Height(Screen.height+offsetHeight-100), GUILayout.Width(Screen.width));
		GUILayout.BeginHorizontal();
		int languageCounter = 1;
		// With Screen.width 1024 and widthenum 5, each flag is (1024 − 170) / 5 = 170 pixels wide
		// and 102 pixels high.
		int buttonWidth = (Screen.width-170)/widthenum;
		GUILayout.Space(20);
		string oldLang = Language.CurrentLanguage().ToString();

		// The current language's flag only reloads the scene, without calling SwitchLanguage.
		if(GUILayout.Button(  (Texture)Resources.Load("Languages/Assets/"+oldLang+"/Flag"), GUILayout.Height(buttonWidth*0.6f), GUILayout.Width(buttonWidth) )){
			if(loadingScreen != null){
				loadingScreen.SetActive(true);
				GA.API.Design.NewEvent("Langauge Changed: "+Language.CurrentLanguage().ToString());
			}
			Application.LoadLevel(0);
		}
		GUILayout.Space(30);
		foreach(string language in Language.GetLanguages()){
			// The counter starts at 1 for the current flag. Rows therefore hold widthenum flags:
			// the current one plus four others, then five per row.
			if(languageCounter >= widthenum){
				GUILayout.EndHorizontal();
				GUILayout.Space(20);
				GUILayout.BeginHorizontal();
				GUILayout.Space(20);
				languageCounter = 1;
			}else{
				languageCounter++;
			}
			if(language == oldLang){
				// Undoes the increment so the skipped current language takes no slot in the row.
				languageCounter--;
			}else{
				if(GUILayout.Button(  (Texture)Resources.Load("Languages/Assets/"+language+"/Flag"), GUILayout.Height(buttonWidth*0.6f), GUILayout.Width(buttonWidth) )){
					Language.SwitchLanguage(language);
					if(loadingScreen != null){
						loadingScreen.SetActive(true);
						GA.API.Design.NewEvent("Langauge Changed: "+Language.CurrentLanguage().ToString());
					}
					Application.LoadLevel(0);
				}
				GUILayout.Space(30);
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		
		GUILayout.EndArea ();
	}

	void Start () {
	}

	void Update () {

	}
}
