/*
 * Exit quits the running application; the Unity editor ignores this call.
 */
using UnityEngine;

public class ButtonFunctions : MonoBehaviour {

    public void Exit()
    {

        Application.Quit();
    }
}
