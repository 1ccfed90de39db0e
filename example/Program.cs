// The start: plays the engine's part for the game's scripts. It builds the scene in code, then reads one
// command a line from standard input and runs one frame for each (see README.md).
using System.Globalization;
using UnityEngine;

const SendMessageOptions optional = SendMessageOptions.DontRequireReceiver;

// Kept for the whole run.
new GameObject("Console").AddComponent<Helper.Console>().m_key = KeyCode.BackQuote;
var webAd = new GameObject("WebAd");
webAd.SetActive(false);
new GameObject("Ads").AddComponent<AdPositioning>().WebAd = webAd;
var kept = GameObject.all.ToArray();
Scene();
Begin(GameObject.all.ToArray());

int frame = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2);
    var argument = words.Length > 1 ? words[1] : "";
    var pref = argument.Split(' ');
    if (words[0] == "key" && Enum.TryParse(argument, out KeyCode key)) Input.pressed = key;
    else if (words[0] == "click" && argument != "") GUI.clicked = argument;
    else if (words[0] == "load" && int.TryParse(argument, out var level)) Application.LoadLevel(level);
    else if (words[0] == "wait" && float.TryParse(argument, CultureInfo.InvariantCulture, out var seconds)) Time.time += seconds;
    else if (words[0] == "pref" && pref.Length == 2 && int.TryParse(pref[1], out var value)) PlayerPrefs.SetInt(pref[0], value);
    else if (words[0] != "")
    {
        Console.WriteLine("Cannot read: " + line);
        continue;
    }
    Frame();
}

// Update on every behaviour, then OnGUI; a level asked for is loaded at the end of the frame.
void Frame()
{
    Console.WriteLine($"--- frame {++frame}, time {Time.time:0.0} ---");
    Send("Update");
    Send("OnGUI");
    Input.pressed = KeyCode.None;
    GUI.clicked = null;
    if (Application.isLoadingLevel)
    {
        Application.isLoadingLevel = false;
        foreach (var old in GameObject.all.Except(kept).ToArray()) GameObject.Destroy(old);
        Begin(Scene());
        Send("OnLevelWasLoaded", Application.loadedLevel);
    }
    Time.time += 0.1f;
}

void Send(string message, object value = null)
{
    foreach (var gameObject in GameObject.all.Where(g => g.activeSelf).ToArray()) gameObject.SendMessage(message, value, optional);
}

// The objects of a level, made anew at each load.
GameObject[] Scene()
{
    var loading = new GameObject("Loading");
    loading.SetActive(false);
    var languages = new GameObject("Language").AddComponent<LangGIU>();
    languages.loadingScreen = loading;
    languages.mySkin = new GUISkin();
    for (int i = 1; i <= 20; i++) new GameObject("level" + i).AddComponent<Level>();
    new GameObject("Levels").AddComponent<LockLevels>();
    return GameObject.all.Except(kept).ToArray();
}

void Begin(GameObject[] objects)
{
    foreach (var gameObject in objects)
    {
        gameObject.SendMessage("Awake", null, optional);
        gameObject.SendMessage("OnEnable", null, optional);
    }
    foreach (var gameObject in objects) gameObject.SendMessage("Start", null, optional);
}
