using UnityEngine;

public class Rotate : MonoBehaviour {

	public Vector3 angle;
	public bool Limit = false;
	public float AngleLimit;
	// Use this for initialization
	void Start () {
		// Starts from the current rotation, and the y value then keeps growing past 360 instead of
		// wrapping.
		angle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {

		// Once Limit is set, nothing here clears it, so the spin stops for good. For example,
		// starting at 0 with AngleLimit 90, it stops after about 1.8 s.
		if (angle.y > AngleLimit ) {
			Limit = true;
		}

		if(!Limit)
		{
			angle.y += Time.deltaTime*50;
			transform.eulerAngles = angle;
		}
	}
}
