/*
 * Chases a Player-tagged collider after contact, then on arrival adds a star, plays its sound,
 * spawns an explosion and destroys itself.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    [SerializeField] private GameObject explosion;
    private Transform target;

    void Start()
    {
        
    }

    void Update()
    {
        if (target != null)
        {
            MoveToTarget();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) 
    {
        if (collision.gameObject.tag == "Player")
        {
            // The target stays set after first contact, so the chase continues outside the
            // trigger.
            target = collision.transform;
        }
    }

    private void MoveToTarget() 
    {
        // Each frame covers 35% of the remaining gap: 2 units becomes 1.3, then 0.85, then about
        // 0.55.
        transform.position = Vector2.Lerp(transform.position, target.position, 0.35f);

        if (Vector2.Distance(transform.position, target.position) < 0.5f)
        {
            FindObjectOfType<SoundPlayer>().PlaySound("star");
            FindObjectOfType<GameManager>().stars++;
            print("Stari incese is............................." + FindObjectOfType<GameManager>().stars);
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
