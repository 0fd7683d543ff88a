/*
 * Drives the player character. It waits with gravity off until the first tap, then jumps left or
 * right through the arrow keys or the public jump methods. Landing on a Figure parents the cat to
 * it, tilts it to the contact normal, takes the figure's colour and restores two jumps; while
 * grounded, Movement reapplies the stored local pose so the cat rides the figure. A jump turns the
 * last figure's collider into a trigger, and DisableTrigger makes it solid again once the cat is
 * clear. Respawn after a rewarded ad is driven by flags on RewardVideoAd.
 */
using System.Collections;
using UnityEngine;

public class Cat : MonoBehaviour
{

    public float jumpForce;
    public float sideForce;
    [SerializeField] private SpriteRenderer mySprite;
    [SerializeField] private Vector3 velocity;
    [SerializeField] private TrailRenderer tail;
    [SerializeField] private ParticleSystem jumpParticles;
    [SerializeField]
    private GameObject tapScreen;

    /// <summary>
    /// Starts at 0, so no jump is possible before the first landing; a landing sets 2 and each jump
    /// takes one.
    /// </summary>
    int jumpCount = 0;
    bool grounded, onTrigger;
    /// <summary>
    /// True while gravity is off waiting for a tap; set again after a rewarded respawn.
    /// </summary>
    bool freeze = true;

    Vector3 lastPos;
    Vector3 startPos;
    Vector3 PlayerPos;
    Quaternion lastRot;

    Rigidbody2D myRB;
    GameObject lastFigure;
    Animator animator;

    void Start()
    {
        PlayerPos = GameObject.Find("StartPosition").transform.position;
        gameObject.transform.position = PlayerPos;

        // Kept for Respawn; the two-argument constructor sets z to 0.
        startPos = new Vector3(PlayerPos.x, PlayerPos.y);
        myRB = GetComponent<Rigidbody2D>();
        animator = GetComponentInChildren<Animator>();

        tapScreen = GameObject.Find("Tap Screen");
        myRB.gravityScale = 0;
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0)&&freeze)
        {
            // The freeze check makes only the first tap turn on gravity and hide the tap prompt.
            myRB.gravityScale = 8;
            freeze = false;
            print("cat is onground......................");
            tapScreen.SetActive(false);
        }
        velocity = transform.InverseTransformDirection(myRB.velocity);

        Movement();

        animator.SetBool("grounded", grounded);
        // Rewarded is a static flag set by the ad handler; clearing it here makes the respawn run
        // once per reward, and freeze waits for another tap before gravity returns.
        if (RewardVideoAd.Rewarded)
        {
            freeze = true;
            myRB.gravityScale = 0;
            RewardVideoAd.Rewarded = false;
            Respawn();
            print("cat is reswan...................");
            GameManager.instance.gamePanel.SetActive(true);
        }
        // Closed marks an ad dismissed without reward; clearing it shows the lose panel only once.
        if(RewardVideoAd.instance.Closed)
        {
            GameManager.instance.losePanel.SetActive(true);
            RewardVideoAd.instance.Closed = false;
        }
    }

    void Movement()
    {
        // Airborne and overlapping no trigger: start the delayed check that makes the last figure
        // solid. This can start on several frames in a row, and each copy re-checks after its
        // delay.
        if (!grounded && !onTrigger && lastFigure != null)
        {
            StartCoroutine(DisableTrigger());
        }

        // With no jumps left, the cat and trail drop the figure's colour.
        if (jumpCount == 0)
        {
            tail.material.color = Color.white;
            mySprite.color = Color.white;
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow)){ JumpLeft();}
        if (Input.GetKeyDown(KeyCode.RightArrow)) { JumpRight(); }

        // While grounded the cat is a child of the figure, so resetting local pose keeps it at the
        // landing spot as the figure moves.
        if (grounded)
        {
            transform.localPosition = lastPos;
            transform.localRotation = lastRot;
        }
    } 

    void PrepareToJump()
    {
        // Unparenting first keeps the figure's motion from carrying the jump.
        transform.parent = null;

        if (lastFigure != null)
        {
            // As a trigger the figure no longer blocks the cat as it leaves.
            lastFigure.GetComponent<Collider2D>().isTrigger = true;
        }
        
        grounded = false;
        
        myRB.gravityScale = 8;
        transform.localRotation = Quaternion.identity;
        animator.SetTrigger("startJump");

        
        FindObjectOfType<SoundPlayer>().PlaySound("jump");
        jumpParticles.Play();

        // Velocity is zeroed before the caller adds force, so every jump has the same strength
        // whatever the earlier motion.
        myRB.velocity = Vector2.zero;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Figure")
        {
            mySprite.color = collision.gameObject.GetComponent<Figure>().FigureColor;
            tail.material.color = collision.gameObject.GetComponent<Figure>().FigureColor;
            grounded = true;
            myRB.gravityScale = 0;

            // Only the first contact is used; its normal becomes the cat's up direction, e.g. a
            // normal of (1,0) turns the cat onto its side.
            ContactPoint2D contactPoint = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contactPoint.normal);
            transform.rotation = rot;

            gameObject.transform.SetParent(collision.gameObject.transform);

            // Taken after parenting, so these values are relative to the figure and Movement can
            // reapply them.
            lastPos = transform.localPosition;
            lastRot = transform.localRotation;
            lastFigure = collision.gameObject;
            jumpCount = 2;
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        onTrigger = true;
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        onTrigger = false;
    }

    /// <summary>
    /// Waits 0.1 s and re-checks, since the cat may have landed or entered a trigger in the
    /// meantime.
    /// </summary>
    IEnumerator DisableTrigger()
    {
        yield return new WaitForSeconds(0.1f);

        if (!grounded && !onTrigger && lastFigure!=null)
        {
            lastFigure.GetComponent<Collider2D>().isTrigger = false;
        }
    }
   

    public void JumpLeft()
    {
        // Allowed only while jumps remain and the level is not won; the negative x scale makes the
        // sprite face left.
        if (jumpCount > 0 && !FindObjectOfType<GameManager>().playerWon)
        {
            PrepareToJump();

            transform.localScale = new Vector3(-1, 1, 1);
            myRB.AddForce(new Vector2(-sideForce, jumpForce)); 
        
            jumpCount--;
        }        
    }
    public void JumpRight()
    {
        if (jumpCount > 0 && !FindObjectOfType<GameManager>().playerWon)
        {            
            PrepareToJump();
        
            transform.localScale = new Vector3(1, 1, 1);
            myRB.AddForce(new Vector2(sideForce, jumpForce)); 
           
            jumpCount--;
        }
    }

    /// <summary>
    /// Restores two jumps so the player can leave the start point without landing first.
    /// </summary>
    public void Respawn()
    {
        transform.position = startPos;
        myRB.velocity = Vector2.zero;
        jumpCount = 2;
    }
}
