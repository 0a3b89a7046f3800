/*
 * Keeps a persistent fuel count that regains one unit per five minutes, including while the app is
 * closed. Start loads the saved fuel and close time and adds a unit for each full 300 seconds
 * between them, capped at maxFuel. Update refreshes the main-menu display, recomputes the seconds
 * until full and saves the fuel every frame. The static Fuel is shared with Levels, which spends
 * it.
 */
using UnityEngine;
using System.Timers;
using System;
using UnityEngine.UI;

public class FuelScript : MonoBehaviour {

	private static FuelScript _FuelObj;

	public Timer aTimer;

	DateTime currentDate;

	DateTime lastDate;

	public int maxFuel;

	[SerializeField]
	public static int Fuel;

	public int secondTimePlaying;

	public int TimeToFull;

	public Image FuelBar;

	public Text FuelText;

	public int FuelAvailable;


	// Use this for initialization
	void Awake () {

		// The first instance is the one kept; a later copy, such as one from reloading the scene
		// that holds it, destroys its own object.
		if(!_FuelObj)
		{
			_FuelObj = this;
		}
		else
		{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);

	}

	void Start()
	{
		FuelText = GameObject.Find("FuelText").GetComponent<Text>();
		FuelBar  = GameObject.Find("Fuel Bar").GetComponent<Image>();

		secondTimePlaying = PlayerPrefs.GetInt("SecondTimePlaying");
		Fuel = PlayerPrefs.GetInt("Fuel",10);

		PlayerPrefs.SetInt("SecondTimePlaying",1);

		currentDate = DateTime.Now;
		DateTime savedDate;
		// On the first run, or if the saved text doesn't parse, the gap is zero and no fuel is
		// added.
		if(DateTime.TryParse(PlayerPrefs.GetString("CloseTime"), out savedDate))
		{
			lastDate = savedDate;
		}
		else
		{
			lastDate = currentDate;
		}

		TimeSpan diff = currentDate.Subtract(lastDate);



		Debug.Log(diff.TotalSeconds/(60*5));

		// Whole seconds are divided by 300 with integer division: 1000 seconds away gives 3 units.
		Fuel += (int)diff.TotalSeconds/(60*5);

		if( Fuel >= maxFuel )
		{
			Fuel = maxFuel;
		}
		
		
	}

	void OnApplicationQuit()
	{

		// currentDate is refreshed in every Update, so this stores the time of the last frame.
		PlayerPrefs.SetString("CloseTime", currentDate.ToString());

		PlayerPrefs.SetInt("GoToLvl",0);

		// With the fuel already full there is nothing to come back for, so no reminder is sent.
		if(TimeToFull > 0)
		{
			FindObjectOfType<AdManager>().SendNotification(TimeToFull);
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		PlayerPrefs.SetInt("GoToLvl",0);
		if(pauseStatus && TimeToFull > 0)
		{
			FindObjectOfType<AdManager>().SendNotification(TimeToFull);
		}
		Debug.Log("Pause Status= "+ pauseStatus);
	}

	void Update () {
		// Five minutes per missing unit: maxFuel 10 and Fuel 7 give 900 seconds, which quit and
		// pause hand to AdManager.
		TimeToFull = (maxFuel-Fuel)*5*60;


		if(Application.loadedLevel == 0)
		{
			FuelText = GameObject.Find("FuelText").GetComponent<Text>();
			FuelBar  = GameObject.Find("Fuel Bar").GetComponent<Image>();

			FuelText.text = Fuel.ToString();
			FuelBar.fillAmount = (float)Fuel/maxFuel;


		}


		currentDate = DateTime.Now;


		PlayerPrefs.SetInt("Fuel",Fuel);
	}


	
	}
