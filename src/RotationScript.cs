/*
 * Turns the object about the world X axis while the mouse drags it. Vertical mouse movement times
 * rotSpeed gives degrees, converted to radians; for example, 0.5 gives 10° or about 0.175 rad.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour
{

    public float rotationSpeed = 10f;
    public float lerpSpeed = 1f;
    public Vector3 theSpeed, avgSpeed;
    public bool isDragging;
    public Vector3 targetSpeedX;
    public float rotSpeed = 20.0f;


    void OnMouseDrag()
    {
        float rotX = (Input.GetAxis("Mouse Y") * rotSpeed) * Mathf.Deg2Rad;

        transform.RotateAround(Vector3.right, rotX);
    }

}
