/*
 * Shows the video ad placement when it is ready and does nothing otherwise; Start publishes this
 * component as the static instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAd : MonoBehaviour
{
    public static UnityAd instance;

    private void Start()
    {
        instance = this;
    }

    public void UnityAdShow() 
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }
}
