using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class TranslateAPI : MonoBehaviour
{

    string text;
    /// <summary>
    /// The source language is set only here, so every request translates from English.
    /// </summary>
    string translateFromLanguage = "en";
    /// <summary>
    /// This starting value is overwritten by checkLang during Awake.
    /// </summary>
    string translateToLanguage = "de";
    string url;
    

    /// <summary>
    /// Maps display names to the codes the service accepts; Add throws on a repeated key, so each
    /// name may appear once.
    /// </summary>
    public Dictionary<string, string> LanguageShortCodes = new Dictionary<string, string>();

    void Awake()
    {
        LanguageShortCodes.Add("French", "fr");
        LanguageShortCodes.Add("English", "en");
        LanguageShortCodes.Add("Croatian", "hr");
        LanguageShortCodes.Add("German", "de");
        LanguageShortCodes.Add("Spanish", "es");
        LanguageShortCodes.Add("Italian", "it");
        LanguageShortCodes.Add("Albanian", "sq");
        LanguageShortCodes.Add("Arap", "ar");
        LanguageShortCodes.Add("Belarusian", "be");
        LanguageShortCodes.Add("Bosnian", "bs");
        LanguageShortCodes.Add("Bulgarian", "bg");
        LanguageShortCodes.Add("Cech", "cs");
        LanguageShortCodes.Add("Danish", "da");
        LanguageShortCodes.Add("Dutch", "nl");
        LanguageShortCodes.Add("Finish", "fi");
        LanguageShortCodes.Add("Greek", "el");
        LanguageShortCodes.Add("Hebrew", "he");
        LanguageShortCodes.Add("Hungarian", "hu");
        LanguageShortCodes.Add("Indonesian", "id");
        LanguageShortCodes.Add("Japanese", "ja");
        LanguageShortCodes.Add("Latvian", "lv");
        LanguageShortCodes.Add("Makedonian", "mk");
        LanguageShortCodes.Add("Mongolian", "mn");
        LanguageShortCodes.Add("Polish", "pl");
        LanguageShortCodes.Add("Portuguese", "pt");
        LanguageShortCodes.Add("Russian", "ru");
        // Serbian is the one entry whose code is longer than two letters: sr-Latn selects the
        // Latin script.
        LanguageShortCodes.Add("Serbian", "sr-Latn");
        LanguageShortCodes.Add("Slovenian", "sl");
        LanguageShortCodes.Add("Sweden", "sv");
        LanguageShortCodes.Add("Turkish", "tr");
        LanguageShortCodes.Add("Ukrainian", "uk");

        // Runs after the table is filled, so the target code is ready before any translation is
        // requested.
        checkLang();
    }

    /// <summary>
    /// Turns the name of Application.systemLanguage into the target code: a device set to Swedish
    /// gives "Swedish" and then "sv". Any language not listed, and English itself, ends as "en",
    /// and FetchTheTranslatedText then sends no request.
    /// </summary>
    public void checkLang()
    {
        translateToLanguage = Application.systemLanguage.ToString();
        if (translateToLanguage == "English")
        {
            translateToLanguage = "en";
        }
        else if (translateToLanguage == "French")
        {
            translateToLanguage = "fr";
        }
        else if (translateToLanguage == "Croatian" || translateToLanguage == "SerboCroatian")
        {
            translateToLanguage = "hr";
        }
        else if (translateToLanguage == "German")
        {
            translateToLanguage = "de";
        }
        else if (translateToLanguage == "Spanish")
        {
            translateToLanguage = "es";
        }
        else if (translateToLanguage == "Italian")
        {
            translateToLanguage = "it";
        }
        else if (translateToLanguage == "Albanian")
        {
            translateToLanguage = "sq";
        }
        else if (translateToLanguage == "Arabic")
        {
            translateToLanguage = "ar";
        }
        else if (translateToLanguage == "Belarusian")
        {
            translateToLanguage = "be";
        }
        else if (translateToLanguage == "Bosnian")
        {
            translateToLanguage = "bs";
        }
        else if (translateToLanguage == "Bulgarian")
        {
            translateToLanguage = "bg";
        }
        else if (translateToLanguage == "Czech")
        {
            translateToLanguage = "cs";
        }
        else if (translateToLanguage == "Danish")
        {
            translateToLanguage = "da";
        }
        else if (translateToLanguage == "Dutch")
        {
            translateToLanguage = "nl";
        }
        else if (translateToLanguage == "Finnish")
        {
            translateToLanguage = "fi";
        }
        else if (translateToLanguage == "Greek")
        {
            translateToLanguage = "el";
        }
        else if (translateToLanguage == "Hebrew")
        {
            translateToLanguage = "he";
        }
        else if (translateToLanguage == "Hungarian")
        {
            translateToLanguage = "hu";
        }
        else if (translateToLanguage == "Indonesian")
        {
            translateToLanguage = "id";
        }
        else if (translateToLanguage == "Japanese")
        {
            translateToLanguage = "ja";
        }
        else if (translateToLanguage == "Latvian")
        {
            translateToLanguage = "lv";
        }
        else if (translateToLanguage == "Makedonian")
        {
            translateToLanguage = "mk";
        }
        else if (translateToLanguage == "Mongolian")
        {
            translateToLanguage = "mn";
        }
        else if (translateToLanguage == "Polish")
        {
            translateToLanguage = "pl";
        }
        else if (translateToLanguage == "Portuguese")
        {
            translateToLanguage = "pt";
        }
        else if (translateToLanguage == "Russian")
        {
            translateToLanguage = "ru";
        }
        else if (translateToLanguage == "Serbian")
        {
            translateToLanguage = "sr-Latn";
        }
        else if (translateToLanguage == "Slovenian")
        {
            translateToLanguage = "sl";
        }
        else if (translateToLanguage == "Swedish")
        {
            translateToLanguage = "sv";
        }
        else if (translateToLanguage == "Turkish")
        {
            translateToLanguage = "tr";
        }
        else if (translateToLanguage == "Ukrainian")
        {
            translateToLanguage = "uk";
        }
        else
        {
            translateToLanguage = "en";
        }

    }

    /// <summary>
    /// Lowercases the whole query, so the text sent is lower case, then swaps five Croatian letters
    /// for the percent escapes written beside them.
    /// </summary>
    static string EncodeUnicodeCharacters(string text)
    {
        text = text.ToLower().Replace("č", "%C4%8D").Replace("ć", "%C4%87").Replace("š", "%c5%a1").Replace("ž", "%c5%be").Replace("đ", "%c4%91");
        return text;
    }

    static string DecodeEncodedUnicodeChars(string value)
    {
        return System.Text.RegularExpressions.Regex.Replace
            (
                value,
                @"\\u(?<Value>[a-fA-F0-9]{4})",
                m => ((char)int.Parse(m.Groups["Value"].Value,
                         System.Globalization.NumberStyles.HexNumber)).ToString()
                 );
    }

    /// <summary>
    /// Cuts the first string value out of the second JSON object. For
    /// {"responseData":{"translatedText":"Hallo","match":1}} the split on '{' into three parts
    /// keeps "translatedText":"Hallo","match":1}}. The split at the first colon keeps
    /// "Hallo","match":1}}, and the split on the quote-comma pair keeps "Hallo. A response with
    /// fewer braces or no colon throws an IndexOutOfRangeException.
    /// </summary>
    private string ParseJSON(string rJSON)
    {
        char[] delimiterChars = { '{', ':', ',' };
        string[] splitted = rJSON.Split(new[] { delimiterChars[0] }, 3)[2].Split(new[] { delimiterChars[1] }, 2)[1].Split(new[] { "\"" + delimiterChars[2] }, StringSplitOptions.None);
        // Removes the remaining quote marks, such as the leading one left on "Hallo.
        string translation = splitted[0].Replace("\"",string.Empty);

        return translation;
    }

    /// <summary>
    /// The guard reads the TextInput field, not the text argument, so a non-empty argument still
    /// fails when the field is empty.
    /// </summary>
    public void FetchTheTranslationFromAPI(string text)
    {
        if (GameObject.Find("TextInput").GetComponent<InputField>().text.Length > 0)
        {
            StartCoroutine(FetchTheTranslatedText(text));
        }
        else
        {
            ShowTheError("*Error: no text for translation was entered");
        }
        
    }

    public IEnumerator FetchTheTranslatedText(string text)
    {
        // When the target is "en" the coroutine ends at once: no request is sent and the UI is
        // left unchanged.
        if(translateToLanguage != "en")
        {
            // Escaping first keeps spaces, & and | in the user text from breaking the query
            // string; EncodeUnicodeCharacters then works on the escaped form.
            text = Uri.EscapeDataString(text);
            text = EncodeUnicodeCharacters(text);

            // The langpair value joins the source and target with a bar, for example en|de.
            url = "http://api.mymemory.translated.net/get?q=" + text + "&langpair=" + translateFromLanguage + "|" + translateToLanguage;
            Debug.Log(url);
            WWW www = new WWW(url);
            // Yielding the WWW suspends the coroutine until the download finishes or fails.
            yield return www;
            string translation = DecodeEncodedUnicodeChars(www.text);
            www.Dispose();
            Debug.Log(translation);

            // An empty body is reported as a missing connection; the next check is its exact
            // opposite, so only one branch runs.
            if (translation.Length == 0)
            {
                ShowTheError("*Error: no internet connection");
            }


            if (translation.Length > 0)
            {

                // Any exception from ParseJSON or from EnterTheTranslatedText is caught here and
                // shown as the decoding message.
                try
                {

                    EnterTheTranslatedText(ParseJSON(translation));
                }
                catch
                {
                    ShowTheError("**Error: input characters cannot be decoded. This is just one of the reasons why this app is called jako los prevoditelj (terrible translator on english) :)");
                }
        
            }
            // Waits one more frame before the coroutine ends.
            yield return null;

        }
        
        
    }

    /// <summary>
    /// Logs the result at error level, then hands it to changeTranslation on the translation
    /// component attached to this same GameObject.
    /// </summary>
    public void EnterTheTranslatedText(string translation)
    {
        Debug.LogError(translation);
        gameObject.GetComponent<translation>().changeTranslation(translation);
    }

    /// <summary>
    /// Finds the Translation text object by name, turns it red, sets font size 8 and writes the
    /// message; nothing in this class sets the colour or size back.
    /// </summary>
    public void ShowTheError(string error)
    {
        Text translationG = GameObject.Find("Translation").GetComponent<Text>();
        translationG.color = new Color(1, 0, 0, 1);
        translationG.fontSize = 8;
        translationG.text = error;
    }
}
