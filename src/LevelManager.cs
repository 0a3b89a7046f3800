/*
 * Applies the stored steering choice to the car controller settings and puts the tagged player at
 * this level's start point. ArrowPointer reads finishPoint, and Levels reads instructions, after a
 * short delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	public string instructions;
	public Transform finishPoint;
	public NavMeshPath path;
	Vector3 temp;

	public Transform Player;
	public Transform InstPoint;

	// Use this for initialization
	void Start () {

		// 0 turns both tilt and wheel steering off, 1 selects the accelerometer and 2 the steering
		// wheel; any other value leaves the settings as they were.
		switch (PlayerPrefs.GetInt("Control"))
		{
		case 0:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			break;
		case 1:
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			break;
		case 2:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			break;
		}
		Player = GameObject.FindWithTag("Player").GetComponent<Transform>();
		Player.position = InstPoint.position;
		Player.rotation = InstPoint.rotation;

	}

	// Update is called once per frame
	void Update () {
	
	}
}
