using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in each language, read from the bundled Resources/Texts file: a header row
/// "key EN FR ES", then a row a key, the columns separated by tabs.
/// </summary>
public static class LocalizationText
{
    private static string language;
    private static string[] languages;
    private static Dictionary<string, string[]> content;

    public static void SetLanguage(string code)
    {
        language = code;
    }

    public static string GetLanguage()
    {
        return language;
    }

    public static void CreateContent()
    {
        content = new Dictionary<string, string[]>();
        string[] rows = Resources.Load<TextAsset>("Texts").text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        languages = rows[0].Split('\t');
        for (int i = 1; i < rows.Length; i++)
        {
            string[] columns = rows[i].Split('\t');
            content[columns[0]] = columns;
        }
    }

    /// <summary>
    /// The text of the key in the current language.
    /// </summary>
    public static string GetText(string key)
    {
        return content[key][Array.IndexOf(languages, language)];
    }
}
