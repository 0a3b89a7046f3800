using UnityEngine;
using UnityEngine.UI;


public class translation : MonoBehaviour {

    // Use this for initialization
    void Start () {
   
        // Needs TranslateAPI and Text on this object. The current text is sent, and
        // changeTranslation writes the result back.
        StartCoroutine(gameObject.GetComponent<TranslateAPI>().FetchTheTranslatedText(gameObject.GetComponent<Text>().text));
	
	}
   

    public void changeTranslation(string input) {
       
        gameObject.GetComponent<Text>().text = input;
	
	}
  


    // Update is called once per frame
    void Update () {
	
	}
}
