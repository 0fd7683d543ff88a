/*
 * A platform the cat lands on. Its first collision with any object switches to the active sprite,
 * shows particles, plays a sound and lowers GameManager's count of figures left. It adds 15 to the
 * score for the player, or 20 plus 5 to maxScore for any other object. Leaving a contact or
 * trigger makes its collider solid again.
 */
using UnityEngine;

public class Figure : MonoBehaviour
{
    [SerializeField] private Sprite activeSprite;
    [SerializeField] private Color figureColor;
    [SerializeField] private GameObject particles;

    public Color FigureColor {
        get
        {
            return figureColor;
        }
    }

    /// <summary>
    /// Guards the one-time activation so each figure counts once toward the win.
    /// </summary>
    bool isActivated = false;
    private SoundPlayer soundPlayer;

    void Start()
    {
        soundPlayer = FindObjectOfType<SoundPlayer>();
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        GetComponent<Collider2D>().isTrigger = false;
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        

        GetComponent<Collider2D>().isTrigger = false;
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (!isActivated)
        {
            soundPlayer.PlaySound("figure");
            isActivated = true;
            GetComponent<SpriteRenderer>().sprite = activeSprite;
            if (particles != null)
            {
                particles.SetActive(true);
            }

            GameObject.FindObjectOfType<GameManager>().figures--;

            if (collision.gameObject.tag == "Player")
            {
                GameObject.FindObjectOfType<GameManager>().score += 15;
            }
            else
            {
                GameObject.FindObjectOfType<GameManager>().score += 20;
                GameObject.FindObjectOfType<GameManager>().maxScore += 5;
            }
        }
    }
}
