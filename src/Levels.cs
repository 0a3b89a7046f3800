/*
 * Runs one level of play. Start enables only the chosen level object from the Lvls array and sets
 * its time limit, and Update counts down once the mission box is dismissed, then handles time-up,
 * completion and revive. Completion is raised from outside by setting LC; Update then scores stars
 * and unlocks levels, and the Dialog coroutine shows the result screen two seconds later. Retry
 * and Next each spend one unit of the shared fuel before loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class Levels : MonoBehaviour {

	public Text instructions;

	public GameObject[] Lvls;

	public float Timer;
	public float TimeTaken;

	public Text TxtTimer;
	public Text TxtTimeTakenGO;
	public Text TxtTimeTakenLC;

	public GameObject PauseDialog;
	public GameObject LCDialog;
	public GameObject GODialog;
	public GameObject GamePlay;

	public bool Paused;
	public bool LC;
	public bool Revive;
	public bool LF;
	public bool SoundPlayed =true;

	public AdManager AD;

	public AudioListener SoundListner;

	private static string packageName = "com.cynotia.multi.level.car.parking";


	int flag;

	public AudioClip LCSound;

	public Transform Player;
	public Transform FinishPoint;

	public GameObject nxtBtn;

	public int Stars;

	public GameObject[] StarsObj;
	/// <summary>
	/// True while TimeTaken still holds the full limit; whichever step first subtracts the
	/// remaining Timer clears it, so elapsed time is worked out only once.
	/// </summary>
	public bool CheckTimer = true;
	float TotTime;
	public bool check;
	public bool donePressed;
	public GameObject missionDetailBox;
	public GameObject rateDialog;
	public GameObject img;
	public GameObject fbRing;
	public GameObject twitterRing;
	public AudioSource levelCompleteSound;
	public AudioSource levelFailedSound;
	private string urlString = "market://details?id="+packageName ;


	// Use this for initialization
	void Start () {
		StartCoroutine(wait());
		donePressed = false;
		SoundListner = FindObjectOfType<AudioListener>();
		Player = GameObject.FindWithTag("Player").GetComponent<Transform>();

		if(!LC)
		{
			Time.timeScale = 1f ;
		}
		
		AD = FindObjectOfType<AdManager>();

		for (int i = 0; i < Lvls.Length; i++)
		{
			// Only the object at the saved level index is enabled; an index beyond the array
			// leaves them all off.
			if(i == PlayerPrefs.GetInt("Level"))
			{
				Lvls[i].SetActive(true);
			}

			else
			{
				Lvls[i].SetActive(false);
			}

		}

		// Limits are in seconds per level index; an index not listed leaves Timer at its Inspector
		// value.
		switch (PlayerPrefs.GetInt("Level"))
		{
		case 0: 
			Timer = 60;
			break;
		case 1: 
			Timer = 70;
			break;
		case 2: 
			Timer = 80;
			break;
		case 3: 
			Timer = 90;
			break;
		case 4: 
			Timer = 100;
			break;
		case 5: 
			Timer = 110;
			break;
		case 6: 
			Timer = 130;
			break;
		case 7: 
			Timer = 150;
			break;
		case 8: 
			Timer = 180;
			break;
		case 9: 
			Timer = 200;
			break;
		case 10: 
			Timer = 220;
			break;
		case 11: 
			Timer = 240;
			break;
		case 12: 
			Timer = 260;
			break;
		case 13: 
			Timer = 280;
			break;
		case 14: 
			Timer = 300;
			break;
		case 15: 
			Timer = 320;
			break;
		}
		// TimeTaken starts as the full limit; subtracting what is left later turns it into elapsed
		// time.
		TimeTaken = Timer;
		GameAnalytics.NewDesignEvent ("Level" + (PlayerPrefs.GetInt ("Level") + 1) + " : Started");
	}

	// Update is called once per frame
	void Update () {

		if (FinishPoint == null) {
			FinishPoint = GameObject.FindWithTag ("Finish").GetComponent<Transform> ();
		}

		// donePressed is set by onDone, so the clock stays still while the mission details are
		// shown.
		if(!LC && !LF && !Paused && donePressed)
		{
		
		Timer -= Time.deltaTime;

		// Hundredths of a second split into minutes and seconds: 75.5 s gives 7550, so 1 minute
		// and 15 seconds, shown as 01:15.
		int time = (int)(Timer*100);
		
		int minutes = time/6000 ;
		int seconds = time%6000/100 ;


		TxtTimer.text = string.Format("{0:00}:{1:00}",minutes, seconds);

		}


		if(Timer < 0 && !LF)
		{
			LF = true;
			if(CheckTimer){
			// Timer is negative here, so the time taken comes out slightly over the full limit.
			TimeTaken -= Timer;
			CheckTimer = false;
			}
			TxtTimeTakenGO.text = "Time Up";
			GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
			Debug.LogError("Level Failed");
			// Holding Timer just below zero keeps the Timer > 1 test in Dialog false, so the "Time
			// Up" text is not replaced by a time.
			Timer = -0.1f;
			GamePlay.SetActive( false  );
			if(LF)
			{
				GODialog.SetActive(true);
				levelFailedSound.Play();
			}
			StartCoroutine(Dialog());
		GameAnalytics.NewDesignEvent ("Level" + (PlayerPrefs.GetInt ("Level") + 1)+" : Failed");
		}

		// flag makes this block run once, though LC stays true until Dialog clears it.
		if(LC && flag == 0)
		{
			flag = 1;
			GamePlay.SetActive(false);
			if(CheckTimer){
				TotTime = TimeTaken;
				TimeTaken -= Timer;
				CheckTimer = false;
			}
			StartCoroutine(Dialog());
		GameAnalytics.NewDesignEvent ("Level" + (PlayerPrefs.GetInt ("Level") + 1)+" : Completed");
			Debug.Log("LevelLock"+PlayerPrefs.GetInt("LevelLock"));

			// Unlocks the next level index only when it is above the stored one and the current
			// level is below 7.
			if(PlayerPrefs.GetInt("LevelLock") < (PlayerPrefs.GetInt("Level"))+ 1 && PlayerPrefs.GetInt("Level") < 7)
			{
				PlayerPrefs.SetInt("LevelLock", PlayerPrefs.GetInt("Level") + 1);
			}

			// Stars come from elapsed time against the limit: with 60 s, taking 15 s gives 3
			// stars, 25 s gives 2 and 40 s gives 1.
			if(TimeTaken < (TotTime/3))
			{
				Stars = 3;
			}
			else if(TimeTaken < (TotTime/2))
			{
				Stars = 2;
			}
			else 
			{
				Stars = 1;
			}

			// Only a score better than the stored one is saved.
			if(StarsPref.getStars(PlayerPrefs.GetInt("Level")) < Stars )
				StarsPref.SetStars(PlayerPrefs.GetInt("Level"),Stars);
			
			// StarsObj needs at least as many entries as the stars awarded, so three.
			for (int i = 1; i <= Stars; i++) {
			StarsObj[i-1].SetActive(true);
			}

			if(PlayerPrefs.GetInt("Level") == 9)
			{
				nxtBtn.SetActive(false);
			}

				
		}

		// A revive needs both the button press and the rewarded ad reporting that it was watched.
		// It restores the full time, the HUD and the player's freedom, and clears LF so the countdown
		// can resume; the time taken is then worked out again from the restored time.
		if(Revive && AdManager.reviveVideoWatched)
		{
			switch (PlayerPrefs.GetInt("Level"))
		{
		case 0: 
			Timer = 60;
			break;
		case 1: 
			Timer = 70;
			break;
		case 2: 
			Timer = 80;
			break;
		case 3: 
			Timer = 90;
			break;
		case 4: 
			Timer = 100;
			break;
		case 5: 
			Timer = 110;
			break;
		case 6: 
			Timer = 130;
			break;
		case 7: 
			Timer = 150;
			break;
		case 8: 
			Timer = 180;
			break;
		case 9: 
			Timer = 200;
			break;
		case 10: 
			Timer = 220;
			break;
		case 11: 
			Timer = 240;
			break;
		case 12: 
			Timer = 260;
			break;
		case 13: 
			Timer = 280;
			break;
		case 14: 
			Timer = 300;
			break;
		case 15: 
			Timer = 320;
			break;
		}
			TimeTaken = Timer;
			CheckTimer = true;
			GamePlay.SetActive(true);
			GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			GODialog.SetActive(false);
			Revive = false;
			AdManager.reviveVideoWatched = false;
			LF = false;
		}
	
	}

	/// <summary>
	/// The short delay gives the scene's LevelManager time to be found before its text is copied.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.1f);
		instructions.text = FindObjectOfType<LevelManager>().instructions ;
	}

	public void onDone()
	{
		missionDetailBox.SetActive (false);
		GamePlay.SetActive (true);
		donePressed = true;

	}

	public void BtnRevive()
	{
		AD.ShowUnityRewardedAd();
		Revive = true;
	}

	public void BtnPause()
	{
		Paused = true;
		GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		GamePlay.SetActive(false);
		PauseDialog.SetActive(true);
	}

	public void BtnRetry()
	{
		// With no fuel left, retrying sends the player to the menu instead.
		if(FuelScript.Fuel > 0)
		{
				GameObject.Find("SoundManager").GetComponent<AudioSource>().enabled = true;
		FuelScript.Fuel -= 1;
		AD.ShowUnityAds();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
		else
		{
			BtnMenu();
		}
	}

	public void BtnMenu()
	{
		GameObject.Find("SoundManager").GetComponent<AudioSource>().enabled = true;
		SceneManager.LoadScene("MainMenu");	
		AD.ShowUnityAds();
	}

	public void BtnNext()
	{
		// With no fuel left, Next does nothing; otherwise it moves the saved level on by one and
		// loads the play scene.
		if(FuelScript.Fuel > 0)
		{
				GameObject.Find("SoundManager").GetComponent<AudioSource>().enabled = true;

		FuelScript.Fuel -= 1;
		AD.ShowUnityAds();
		PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
		SceneManager.LoadScene("GamePlay");
		}
	}

	public void BtnResume()
	{
		GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		Time.timeScale =  1f;
		Paused = false;
		GamePlay.SetActive(true);
		PauseDialog.SetActive(false);

	}

	/// <summary>
	/// Started two seconds ahead of the result screen for both outcomes; LC and LF pick which
	/// screen is filled in.
	/// </summary>
	public IEnumerator Dialog()
	{
		yield return new WaitForSeconds(2f);
		if(LC)
		{
			if(CheckTimer){
				TimeTaken -= Timer;
				CheckTimer = false;
			}

			int time = (int)(TimeTaken*100);
			int minutes = time/6000 ;
			int seconds = time%6000/100 ;

			TxtTimeTakenLC.text = string.Format("{0:00}:{1:00}",minutes, seconds);

		
			LCDialog.SetActive (true);
			levelCompleteSound.Play();
			// After level indices 6 and 9 the rate dialog also appears, one second after the
			// result screen.
			if (PlayerPrefs.GetInt ("Level") == 6 || PlayerPrefs.GetInt ("Level") == 9) {
				StartCoroutine(rateDisplay());
			}
			// Clearing LC ends the completion state, while flag stays 1 so the Update block does
			// not score again.
			LC = false;

		}

		if(LF)
		{
			if(CheckTimer){
				TimeTaken -= Timer;
				CheckTimer = false;
			}

			int time = (int)(TimeTaken*100);
			int minutes = time/6000 ;
			int seconds = time%6000/100 ;

			if(Timer > 1)
			{
				TxtTimeTakenGO.text = string.Format("{0:00}:{1:00}",minutes, seconds);
			}
		GODialog.SetActive(true);
		GamePlay.SetActive(false);
		}

		StopCoroutine(Dialog());
	}

	IEnumerator rateDisplay(){
		yield return new WaitForSeconds (1f);
		rateDialog.SetActive (true);
	}

	public void onRateUsYes()
	{		
		Application.OpenURL(urlString);
		if (PlayerPrefs.GetInt ("rateTutorial") == 0) {
			GameData.setRateUsTutorialStatus ();
		}
		rateDialog.SetActive(false);
		img.SetActive (false);			

	}
	public void onRateUsNo()
	{
		rateDialog.SetActive (false);
	}
	public void onRateUsLater()
	{
		rateDialog.SetActive (false);
	}

	public void FB(){
		Application.OpenURL("https://www.facebook.com/CynotiaStudios");
		fbRing.SetActive (false);
		// The 25-coin reward comes only the first time; fbBack sets the same flag without coins,
		// so a later visit earns nothing.
		if (PlayerPrefs.GetInt ("fbStatus") == 0) {
			GameData.setFbStatus ();
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 25);
		}
	}
	public void Twiter(){
		Application.OpenURL("https://twitter.com/CynotiaStudios");
		twitterRing.SetActive (false);
		// The Twitter reward is only given after the Facebook flag is set, and only once.
		if (PlayerPrefs.GetInt ("fbStatus") == 1 && PlayerPrefs.GetInt ("twitterStatus") == 0) {
			GameData.setTwitterStatus ();
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 25);
		}
	}
	public void fbBack()
	{
		GameData.setFbStatus ();
		fbRing.SetActive (false);
	}
	public void twitterBack()
	{
		GameData.setTwitterStatus ();
		twitterRing.SetActive (false);

	}

}
