/*
 * Ends the run when the player enters this trigger and plays the death sound. With no network, or
 * once a revive ad has been closed, it calls Lose directly. Otherwise it calls TryToLose, which
 * offers a rewarded-ad revive first.
 */
using UnityEngine;

public class DeathZone : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {        
        if (collision.gameObject.tag == "Player")
        {
			if (Application.internetReachability==NetworkReachability.NotReachable)
			{
                FindObjectOfType<GameManager>().Lose();
                FindObjectOfType<SoundPlayer>().PlaySound("death");
                print("Internet connnectuion is on .....................");
            }
			else
			{
                print("internetconntion is no ...................");
                if (RewardVideoAd.instance.Revivie)
                {
                    FindObjectOfType<GameManager>().Lose();
                    FindObjectOfType<SoundPlayer>().PlaySound("death");
                }
              else
                {
                    FindObjectOfType<GameManager>().TryToLose();
                    FindObjectOfType<SoundPlayer>().PlaySound("death");
                }
			}
		}
    }
}
