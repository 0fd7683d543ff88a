/*
 * Shows a quit panel when Escape is pressed and gives buttons handlers to close the app, hide the
 * panel again, or open store pages in the browser.
 */
using UnityEngine;

public class ApplicationQuit : MonoBehaviour
{

    public GameObject QuitPanel;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitPanel.SetActive(true);
        }
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void UnQuit()
    {
        QuitPanel.SetActive(false);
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
