// Small working replacement for the localization plugin: the languages are the folders under
// Resources/Languages/Assets beside the program, and the current one is kept for the run.
using System.Globalization;

public static class Language
{
    static string current;

    /// <summary>The language codes, in name order.</summary>
    public static string[] GetLanguages() =>
        Directory.GetDirectories(Path.Combine(AppContext.BaseDirectory, "Resources", "Languages", "Assets"))
            .Select(Path.GetFileName).Order(StringComparer.Ordinal).ToArray();

    /// <summary>The language last switched to; before any switch the machine culture's language where it ships, else the first.</summary>
    public static string CurrentLanguage()
    {
        if (current != null) return current;
        var languages = GetLanguages();
        var culture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant();
        return languages.Contains(culture) ? culture : languages[0];
    }

    public static void SwitchLanguage(string code) => current = code;
}
