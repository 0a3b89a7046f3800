using UnityEngine;

public class scalingObject : MonoBehaviour
{
    public float speed;
    public float scaleX, scaleY;
    // Use this for initialization
    void Start()
    {
        // scaleY drives the Z axis. Both axes ping-pong over speed seconds.
        LeanTween.scaleX(gameObject, scaleX, speed).setLoopPingPong();
        LeanTween.scaleZ(gameObject, scaleY, speed).setLoopPingPong();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
