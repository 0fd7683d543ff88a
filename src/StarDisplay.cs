/*
 * Swaps the dark star icon for the lit one for each of up to three earned stars.
 */
using UnityEngine;

public class StarDisplay : MonoBehaviour
{
    [SerializeField] private GameObject star1Light;
    [SerializeField] private GameObject star1Dark;

    [SerializeField] private GameObject star2Light;
    [SerializeField] private GameObject star2Dark;

    [SerializeField] private GameObject star3Light;
    [SerializeField] private GameObject star3Dark;

    /// <summary>
    /// Only lights stars and never darkens them, so a later lower count leaves earlier lights on; 2
    /// lights the first two, and 0 or less changes nothing.
    /// </summary>
    public void ShowStars(int stars) 
    {
        if (stars >= 1) 
        {
            star1Dark.SetActive(false);
            star1Light.SetActive(true);
        }

        if (stars >= 2)
        {
            star2Dark.SetActive(false);
            star2Light.SetActive(true);
        }

        if (stars >= 3)
        {
            star3Dark.SetActive(false);
            star3Light.SetActive(true);
        }
    }
}
