/*
 * Sets up one level-select icon from the value stored under SetStar plus its id. A 0 shows the
 * lock and any other value shows the info. Values are stars plus one, so 2, 3 and 4 light one, two
 * and three stars; e.g. a stored 3 lights the first two.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelIco : MonoBehaviour
{

    // The id that this icon's button hands to LevelLockandUnlock.LevelSelected.
    [SerializeField] private int id;
    [SerializeField] private GameObject infoObj;
    [SerializeField] private GameObject lockObj;
    [SerializeField] private GameObject star1Light;
    [SerializeField] private GameObject star1Dark;
    [SerializeField] private GameObject star2Light;
    [SerializeField] private GameObject star2Dark;
    [SerializeField] private GameObject star3Light;
    [SerializeField] private GameObject star3Dark;
    private SoundPlayer soundPlayer;
    void Awake()
    {
        soundPlayer = FindObjectOfType<SoundPlayer>();
        int stars = PlayerPrefs.GetInt("SetStar" + id);
        print("Star name is ......................" + stars);

        if (stars==0)
        {
            Locked();
        }
        else
        {
            Unlocked(stars);
        }
    }

    void Locked() 
    {
        infoObj.SetActive(false);
        lockObj.SetActive(true);
    }

    void Unlocked(int stars)
    {
        infoObj.SetActive(true);
        lockObj.SetActive(false);

        if (stars>=2)
        {
            star1Dark.SetActive(false);
            star1Light.SetActive(true);
        }
        if (stars>=3)
        {
            star2Dark.SetActive(false);
            star2Light.SetActive(true);
        }
        if (stars>=4)
        {
            star3Dark.SetActive(false);
            star3Light.SetActive(true);
        }
    }
    /// <summary>
    /// Button hook that plays the click sound through the SoundPlayer found in Awake.
    /// </summary>
    public void PlaySound()
    {
        
        soundPlayer.PlaySound("button");
       
    }
}
