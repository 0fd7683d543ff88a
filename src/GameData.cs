/*
 * Stores level progress in PlayerPrefs. Save keeps the best value per level key, stored as stars
 * plus one so that 0 means never unlocked; a stored 1 also records the level as last. SaveStar
 * keeps the best value under SetStar plus the LevelOpen index, not under the level name.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{


    public void Save(string level, int stars)
    {
       // e.g. 0 stars is stored as 1 and 3 stars as 4.
       int storedStars = stars + 1;
        print("Level Information i s.................." + storedStars) ;
        if (PlayerPrefs.GetInt(level, 0) < storedStars)
        {
            PlayerPrefs.SetInt(level, storedStars);
        }
        if (storedStars == 1)
        {
            PlayerPrefs.SetString("last", level);
        }
        PlayerPrefs.Save();
    }
    /// In this function i try my bset to store the value of star 
    public void SaveStar(string Level, int stars)
    {
        int storedStars = stars + 1;
        if (PlayerPrefs.GetInt("SetStar" + PlayerPrefs.GetInt("LevelOpen")) < storedStars)
        
        {
            PlayerPrefs.SetInt("SetStar" + PlayerPrefs.GetInt("LevelOpen"), storedStars);
            print("if condition is staify........................");
            PlayerPrefs.Save();
        }
        print("collected start in level 21...................."+ PlayerPrefs.GetInt("SetStar" + PlayerPrefs.GetInt("LevelOpen")));
    }
}
