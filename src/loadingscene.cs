using UnityEngine;
using UnityEngine.SceneManagement;

public class loadingscene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Starts loading GamePlay as soon as this loading scene opens.
        SceneManager.LoadSceneAsync("GamePlay");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
