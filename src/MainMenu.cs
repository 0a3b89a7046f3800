/*
 * Runs the main menu. Start writes PlayerPrefs defaults on first run, shows or hides level buttons
 * from "LevelLock", finds the AdManager and shows a Chartboost interstitial two seconds later.
 * Every frame, Update syncs the sound buttons and the mute state with the "Sound" pref, and it
 * grants a fuel refill after a finished rewarded video. Button handlers switch between dialogs,
 * save level and control choices to PlayerPrefs, spend FuelScript.Fuel and call into AdManager.
 * Several keys are shared with GameData and the gameplay scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using ChartboostSDK;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{

    public GameObject MenuDialog, LevelDialog, SettingsDialog, BtnSoundOn, BtnSoundOff, RefillDialog, CarSelection, BtnLock, BtnSelect, BtnBuy;

    /// <summary>
    /// Replaced in Start by the AdManager found in the scene, so handlers that use AD depend on
    /// Start having reached that point.
    /// </summary>
    public AdManager AD;


    public AudioClip BtnClick;


    public GameObject[] BtnLevels;

    AudioSource source;

    public GameObject[] Ctrls;
    public int TruckNum;

    public GameObject playBtnPointer, moreGamesPointer;
    public Button Settings, MoreGames;

    /// <summary>
    /// packageName is static, so it is already set when this instance field is built, even though
    /// it is declared further down.
    /// </summary>
    string urlString = "market://details?id=" + packageName;
    /// <summary>
    /// One-shot guard, so a single MainMenu grants at most one rewarded refill.
    /// </summary>
    private bool RefillE = true;

    IEnumerator Start()
    {
        if (PlayerPrefs.GetInt("moreGamesStatus") == 1)
        {
            moreGamesPointer.SetActive(false);
        }
        source = GetComponent<AudioSource>();

        // "FirstTime" stays 0 until BtnPlay calls GameData.setFirstTimeStatus. Until then the play
        // pointer pulses between scale 1 and 1.2 every 0.5 s, and More Games is disabled.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            playBtnPointer.SetActive(true);
            LeanTween.scaleX(playBtnPointer, 1.2f, 0.5f).setLoopPingPong();
            LeanTween.scaleY(playBtnPointer, 1.2f, 0.5f).setLoopPingPong();
            MoreGames.enabled = false;
        }


        // HasKey checks make these defaults apply only on first run, so saved values are never
        // overwritten.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);

        }

        if (!PlayerPrefs.HasKey("LevelLock"))
        {
            PlayerPrefs.SetInt("LevelLock", 0);

        }

        if (!PlayerPrefs.HasKey("Coins"))
        {
            PlayerPrefs.SetInt("Coins", 0);


        }
        if (!PlayerPrefs.HasKey("Truck2Lock"))
        {
            PlayerPrefs.SetInt("Truck2", 1);


        }
        if (!PlayerPrefs.HasKey("Truck3Lock"))
        {
            PlayerPrefs.SetInt("Truck3", 1);


        }

        Debug.Log("LevelLock " + PlayerPrefs.GetInt("LevelLock"));
        // Index 0 is never changed. With LevelLock 2, BtnLevels[1] and [2] are deactivated and [3]
        // onward are activated.
        for (int i = 1; i < BtnLevels.Length; i++)
        {

            if (i <= (PlayerPrefs.GetInt("LevelLock")))
            {
                BtnLevels[i].SetActive(false);
            }
            else
            {
                BtnLevels[i].SetActive(true);
            }
        }
        AD = GameObject.FindObjectOfType<AdManager>();
        // Waits two seconds after the menu loads before showing the Chartboost interstitial.
        yield return new WaitForSeconds(2.0f);
        AD.ShowChartboost();

    }


    private void Update()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            BtnSoundOn.SetActive(true);
            BtnSoundOff.SetActive(false);

            source.mute = false;
            // Runs every frame and needs a GameObject named "SoundManager" with an AudioSource,
            // such as the persistent SoundManager.
            GameObject.Find("SoundManager").GetComponent<AudioSource>().mute = false;
        }
        else
        {
            BtnSoundOn.SetActive(false);
            BtnSoundOff.SetActive(true);

            source.mute = true;
            GameObject.Find("SoundManager").GetComponent<AudioSource>().mute = true;
        }



        // A finished rewarded video sets fuel to 10 in PlayerPrefs and in FuelScript.Fuel, then
        // clears the shared flag so it is not consumed twice.
        if (AdManager.reviveVideoWatched && RefillE)
        {
            RefillDialog.SetActive(false);
            PlayerPrefs.SetInt("Fuel", 10);
            FuelScript.Fuel = PlayerPrefs.GetInt("Fuel");

            RefillDialog.SetActive(false);
            RefillE = false;
            AdManager.reviveVideoWatched = false;
            Debug.LogError("Refilled");
        }




    }
    public void SoundOn()
    {
        // Stores 0, meaning muted; the next Update swaps in BtnSoundOff and mutes both sources.
        PlayerPrefs.SetInt("Sound", 0);

    }

    public void SoundOff()
    {
        source.PlayOneShot(BtnClick);
        // Stores 1; unmuting happens in the next Update.
        PlayerPrefs.SetInt("Sound", 1);
    }


    private static string packageName = "com.cynotia.multi.level.car.parking";
    public void onRateUsYes()
    {
        Application.OpenURL(urlString);
        // The 50-coin reward is paid only while "rateTutorial" is 0.
        if (PlayerPrefs.GetInt("rateTutorial") == 0)
        {

            GameData.setRateUsTutorialStatus();
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 50);
        }
    }
    public void BtnLBack()
    {
        source.PlayOneShot(BtnClick);
        LevelDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }
    public void BtnPlay()
    {

        // On first play the level picker is skipped and level 0 starts directly.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            PlayerPrefs.SetInt("Level", 0);
            SceneManager.LoadScene("LoadingScene");
            GameData.setFirstTimeStatus();
        }
        else
        {
            source.PlayOneShot(BtnClick);
            MenuDialog.SetActive(false);
            LevelDialog.SetActive(true);
            AD.ShowInterstial();
        }
    }

    public void moreGames()
    {
        AD.getMoreGames();
        GameData.setMoreGamesStatus();
        moreGamesPointer.SetActive(false);

    }
    public void BtnSettings()
    {
        source.PlayOneShot(BtnClick);
        MenuDialog.SetActive(false);
        SettingsDialog.SetActive(true);
    }

    public void BtnLevel(int LvlNum)
    {
        // Each level costs one fuel. For example, with Fuel at 1 the level loads and Fuel drops to
        // 0, so the next press opens the refill dialog.
        if (FuelScript.Fuel > 0)
        {
            FuelScript.Fuel--;
            source.PlayOneShot(BtnClick);
            PlayerPrefs.SetInt("Level", LvlNum);
            // LoadingScene then loads GamePlay asynchronously.
            SceneManager.LoadScene("LoadingScene");


            AD.ShowInterstial();
        }
        else
        {
            RefillDialog.SetActive(true);
        }
    }


    public void BtnBack()
    {
        source.PlayOneShot(BtnClick);
        SettingsDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }


    public void SteeringCtrl()
    {
        // The "Control" pref mirrors the RCC steering flags: 2 means steering wheel, 1 means tilt
        // and 0 means buttons.
        PlayerPrefs.SetInt("Control", 2);
        source.PlayOneShot(BtnClick);
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = true;
        SettingsDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }
    public void TiltingCtrl()
    {
        PlayerPrefs.SetInt("Control", 1);
        source.PlayOneShot(BtnClick);
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        SettingsDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }
    public void ButtonsCtrl()
    {
        PlayerPrefs.SetInt("Control", 0);
        source.PlayOneShot(BtnClick);
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        SettingsDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }



    public void RefillEngery()
    {
        // The refill is not granted here; it is applied in Update once AdManager reports a
        // finished video.
        AD.ShowUnityRewardedAd();

    }
    public void RefillBack()
    {

        RefillDialog.SetActive(false);

    }

    public void NextTruck()
    {
        // TruckNum cycles from 1 to 3, so NextTruck from 3 goes to 1 and PrevTruck from 1 goes to
        // 3.
        TruckNum++;
        if (TruckNum > 3)
        {
            TruckNum = 1;
        }
    }
    public void PrevTruck()
    {
        TruckNum--;
        if (TruckNum < 1)
        {
            TruckNum = 3;
        }

    }

    public void btnBuy()
    {
        // Truck 2 costs 500 coins and truck 3 costs 800; truck 1 has no purchase branch.
        if (TruckNum == 2)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 500);
            PlayerPrefs.SetInt("Truck2Lock", 1);
        }
        else if (TruckNum == 3)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 800);
            PlayerPrefs.SetInt("Truck3Lock", 1);
        }

    }


    public void Quit()
    {
        Application.Quit();
    }
}
