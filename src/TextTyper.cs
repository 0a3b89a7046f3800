/*
 * Plays a typewriter effect on a Text component, then changes the text of every object tagged
 * developer and loads the scene at build index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextTyper : MonoBehaviour {

    private string message;
    private Text textComp;
    public float letterPause = 0.2f;
    

    private void Start()
    {

        textComp = GetComponent<Text>();
        // The authored text is saved and cleared so the coroutine can rebuild it one character at
        // a time.
        message = textComp.text;
        textComp.text = "";
        StartCoroutine(TypeLetters()); 
    }

    IEnumerator TypeLetters()
    {
        yield return new WaitForSeconds(0.8f);

        foreach (char letter in message)
        {
            textComp.text = textComp.text + letter;
            // Each letter waits one frame and then letterPause, so 10 letters at 0.2 take a little
            // over 2 seconds.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

        yield return new WaitForSeconds(0.8f);

        GameObject[] tekstovi = GameObject.FindGameObjectsWithTag("developer");
        foreach (GameObject g in tekstovi)
        {
            g.GetComponent<Text>().text = "Or I am just one bad developer...";

        }

        yield return new WaitForSeconds(3.4f);
        SceneManager.LoadScene(1);
    }
}
