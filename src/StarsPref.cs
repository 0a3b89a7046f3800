/*
 * Stores star counts per level in PlayerPrefs under keys like "Stars3", reading 0 when none is
 * stored.
 */
using UnityEngine;

public class StarsPref {

    public static int getStars(int LvlNum)
    {
        return PlayerPrefs.GetInt("Stars" + LvlNum, 0);
    }

    public static void SetStars(int LvlNum, int Stars)
    {
        PlayerPrefs.SetInt("Stars" + LvlNum, Stars);

    }

}
