/*
 * On start, clears the input field and sets the placeholder to a prompt naming the current
 * language label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InputTextChangeManager : MonoBehaviour {

    private void Start()
    {
        ChangeTheTextInPlaceholder();
    }

    public void ChangeTheTextInPlaceholder()
    {
        // GetComponentInParent also searches parents, so the InputField may sit above the found
        // text object.
        GameObject.Find("TextInputInputText").GetComponentInParent<InputField>().text = string.Empty;
        GameObject.Find("Placeholder").GetComponent<Text>().text = "Enter some " + GameObject.Find("LabelInputLanguage").GetComponent<Text>().text +  " text:";

    }
}
