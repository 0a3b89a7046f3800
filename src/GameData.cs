/*
 * Static helpers over one-time flags kept in PlayerPrefs; each setter writes 1 to its key, and
 * Levels reads some of these keys directly to decide whether a reward or a step was already given.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static int getFirstTimeStatus()
	{
		// An unset key reads as 0, meaning the flag was never set.
		return PlayerPrefs.GetInt("FirstTime",0);
	}

	public static void setFirstTimeStatus()
	{
		PlayerPrefs.SetInt("FirstTime",1);
	}

	public static void setRateUsTutorialStatus(){
		PlayerPrefs.SetInt("rateTutorial",1);
	}

	public static void setFbStatus() {

		PlayerPrefs.SetInt ("fbStatus", 1);
	}

	public static void setTwitterStatus()
	{
		PlayerPrefs.SetInt ("twitterStatus", 1);
	}

	public static void setBikeTutorialStatus(){

		PlayerPrefs.SetInt ("bikeTutorialStatus", 1);
	}
	public static void setSettingsStatus()
	{
		PlayerPrefs.SetInt("settingStatus",1);
	}

	public static void setMoreGamesStatus()
	{
		PlayerPrefs.SetInt("moreGamesStatus",1);
	}


}
