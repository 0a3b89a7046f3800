using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ArrowPointer : MonoBehaviour {

	public Transform finishPoint;
	NavMeshPath path;
	public NavMeshAgent Agent;
	public Vector3 temp;

	public Image loadingBar;


	public Transform CurrentCheckPoint;

	GameObject carGas;
	GameObject carBrake;
	GameObject steering;

	public GameObject PointingObj;

	// Use this for initialization
	IEnumerator Start () {
		Agent = GetComponent<NavMeshAgent>();
		// Until this delay ends, finishPoint stays unset and Update leaves the arrow alone.
		yield return new WaitForSeconds(1f);
		finishPoint = FindObjectOfType<LevelManager>().finishPoint;
		Agent.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(finishPoint != null)
		{
				path = new NavMeshPath();

				Agent.CalculatePath(finishPoint.position,path);

				// corners[0] is the agent's own position, so corner 1 is the next turn along the
				// path toward the finish. With no path, or none left to go, the arrow keeps its way.
				if(path.corners.Length > 1)
				{
				temp = path.corners[1];

				transform.LookAt(temp);
				}
		}

	}


	/// <summary>
	/// The bar grows by 0.01 per physics step while the car stays in the trigger, so filling it
	/// takes about 100 steps.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if(col.CompareTag("Finish")){

			loadingBar.gameObject.SetActive(true);
			if(loadingBar.transform.FindChild("Image").GetComponent<Image>().fillAmount < 1)
			{
				loadingBar.transform.FindChild("Image").GetComponent<Image>().fillAmount += 0.01f;
			}
			// Once the bar is full, the finish trigger is switched off, so the completion below
			// fires only once.
			if(loadingBar.transform.FindChild("Image").GetComponent<Image>().fillAmount >= 1){
				
				loadingBar.transform.FindChild("Image").GetComponent<Image>().fillAmount = 1;
				loadingBar.gameObject.SetActive(false);
				col.gameObject.SetActive(false);

				FindObjectOfType<Levels>().LC = true;
				StartCoroutine(FindObjectOfType<Levels>().Dialog());
			
			}
		}

	}



	/// <summary>
	/// Leaving the spot resets the bar, so the player has to stay parked without a break to finish.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("Finish")){


			loadingBar.gameObject.SetActive(false);
			loadingBar.transform.FindChild("Image").GetComponent<Image>().fillAmount = 0;

		}

	}

}
