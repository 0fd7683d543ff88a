/*
 * Pause-menu button handlers. Pause sets Time.timeScale to its argument, so 0 freezes and 1
 * resumes. LoadLevel turns this into the current level, and two handlers open store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    public void Pause(int i)
    {
        Time.timeScale = i;

    }
    public void LoadLevel(string name)
    {
        if (name == "this")
        {
            name = GameObject.FindObjectOfType<GameManager>().thisLevel;
        }
        SceneManager.LoadScene(name);
    }
    public void MoreGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Qualavan+Games");
    }
    public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }


}
