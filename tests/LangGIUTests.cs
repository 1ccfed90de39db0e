/*
 * Checks that clicking a language flag in LangGIU's OnGUI switches the language, shows the loading
 * screen, logs the change and asks for level 0.
 */
using UnityEngine;
using Xunit;

public class LangGIUTests : EngineTest
{
    readonly GameObject loading = new("Loading");
    readonly GameObject languageChoice = new("Language");

    public LangGIUTests()
    {
        loading.SetActive(false);
        var langGIU = languageChoice.AddComponent<LangGIU>();
        langGIU.loadingScreen = loading;
        langGIU.mySkin = new GUISkin();
        // Sets loadedLevel to 5 and clears the pending-load flag, so the assertions below pass
        // only if OnGUI itself asks to load level 0.
        Application.LoadLevel(5);
        Application.isLoadingLevel = false;
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FlagClickSwitchesToItsLanguageAndReloadsLevel0(bool otherFlag)
    {
        var current = Language.CurrentLanguage();
        // In the false case the clicked flag is that of the language already current.
        var code = otherFlag ? Language.GetLanguages().First(language => language != current) : current;
        GUI.clicked = "Languages/Assets/" + code + "/Flag";
        languageChoice.SendMessage("OnGUI");
        Assert.Equal(code, Language.CurrentLanguage());
        Assert.True(loading.activeSelf);
        Assert.Contains("Langauge Changed: " + code, Take());
        Assert.True(Application.isLoadingLevel);
        Assert.Equal(0, Application.loadedLevel);
    }
}
