/*
 * Loads scenes for menu buttons and resolves the keywords last, this and next. They map to the
 * stored last level (lv1 by default) or to the current GameManager's levels, and next shows a
 * Unity ad first. Escape goes to the main menu from Levels or Settings; Play opens build index 4
 * once LevelOpen reaches 20, otherwise 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public void LoadLevel(string name)
    {
        if (name == "last")
        {
            name = PlayerPrefs.GetString("last","lv1");
            print("Last Level is............................."+name);
        }
        if (name == "this")
        {
            name = GameObject.FindObjectOfType<GameManager>().thisLevel;
        }
        if (name == "next")
        {
           name = GameObject.FindObjectOfType<GameManager>().nextLevel;
            UnityAd.instance.UnityAdShow();

        }
        SceneManager.LoadScene(name);
    }
    public void NextLevel()
    {
        PlayerPrefs.SetInt("LevelOpen", 0);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevelName == ("Levels")|| Application.loadedLevelName == ("Settings"))
            {
                print("level is ...............");
                SceneManager.LoadScene("MainMenu");
            }
        }
    }


	public void Play()
	{
        if (PlayerPrefs.GetInt("LevelOpen") >= 20)
        {
            SceneManager.LoadSceneAsync(4);
        }
        else
        {
            SceneManager.LoadSceneAsync(3);
        }        
        PlayerPrefs.SetInt("LevelOpen", PlayerPrefs.GetInt("LevelOpen"));
    }

}
