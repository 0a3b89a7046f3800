/*
 * Drives the translator game through its intro and main scene, checking the title, the translated
 * text and the error messages. Before starting the game, each translator test sets the system UI
 * culture and points HttpClient's default proxy at a local TranslationService port. The culture
 * picks the target language, and the proxy sends requests to that service. Dispose restores the
 * culture afterwards.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TranslatorTests : IDisposable
{
    /// <summary>
    /// Captured at construction so Dispose can undo the culture each test sets.
    /// </summary>
    readonly CultureInfo culture = CultureInfo.CurrentUICulture;

    public void Dispose() => CultureInfo.CurrentUICulture = culture;

    static Text Translation => GameObject.Find("Translation").GetComponent<Text>();

    /// <summary>
    /// Starts the translator in the given system language, with http_proxy pointing at the port,
    /// and waits until the intro has moved on.
    /// </summary>
    static void StartTranslator(string language, int port)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(language);
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
        Game.Start("translator");
        // Twelve seconds covers the intro, which in T1 has switched scenes by 11.5 seconds.
        Game.Run("wait 12");
    }

    [Fact]
    public void T1_IntroTypesItsLineThenNamesTheDeveloperAndMovesOn()
    {
        Game.Start("translator");
        var title = GameObject.Find("Title").GetComponent<Text>();
        Game.Run("wait 1.5");
        Assert.Equal("I am", title.text);
        Game.Run("wait 7");
        Assert.Equal("I am a terrible translator.", title.text);
        Assert.Equal("Or I am just one bad developer...", GameObject.Find("Developer").GetComponent<Text>().text);
        Assert.Equal("Intro", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Game.Run("wait 3");
        Assert.Equal("Translator", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void T2_TypedTextIsTranslatedThroughTheService()
    {
        var service = new TranslationService(0);
        try
        {
            StartTranslator("de-DE", service.Port);
            Assert.Equal("Enter some English text:", GameObject.Find("Placeholder").GetComponent<Text>().text);
            Assert.Equal("hallo", Translation.text);
            // The click hands the typed text to the fetch method, and the short wait lets the
            // reply arrive.
            Game.Run("type TextInput Beautiful morning, water: hello", "click Translation FetchTheTranslationFromAPI Beautiful morning, water: hello", "wait 0.1");
            Assert.Equal("schön Morgen, Wasser: hallo", Translation.text);

            StartTranslator("hr-HR", service.Port);
            // Restarting in Croatian against the same service changes the greeting, so the target
            // follows the culture.
            Assert.Equal("bok", Translation.text);
        }
        finally
        {
            service.Stop();
        }
    }

    [Fact]
    public void T2_EnglishSendsNoRequest_EmptyInputAndNoServiceShowErrors()
    {
        var closed = new TranslationService(0);
        // Stopped at once so nothing answers on its port, giving the no-connection case.
        closed.Stop();
        StartTranslator("en-US", closed.Port);
        // English shows its greeting even though nothing answers, so it needs no request.
        Assert.Equal("Hello", Translation.text);

        StartTranslator("fr-FR", closed.Port);
        Assert.Equal("*Error: no internet connection", Translation.text);
        Game.Run("click Translation FetchTheTranslationFromAPI hello");
        Assert.Equal("*Error: no text for translation was entered", Translation.text);
        Assert.Equal(new Color(1, 0, 0, 1), Translation.color);
    }
}
