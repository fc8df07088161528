/*
 * Runs the player rabbit in a three-lane runner. Keys or touch swipes shift it one 4-unit lane or
 * make it jump, and ChildrenManager on the same object repeats each move on the visible followers.
 * score counts the rabbit plus its followers. Hazards, Fox included, lower it; Carrot and Rabbit
 * pickups raise it. Reaching zero sets the static hasLost and canMove flags that stop input. Once
 * ObjectManager.gameFinished becomes true while not lost, Update snaps the rabbit to the origin
 * once and plays a rise-and-shrink finish.
 */
using UnityEngine;

public class RabbitController : MonoBehaviour
{
    [SerializeField]
    private float jumpForce = 35f;
    /// <summary>
    /// Static and shared with every reader of RabbitController.canMove; input is ignored while it
    /// is false.
    /// </summary>
    static public bool canMove = true;

    private Rigidbody2D rb;
    static public bool hasLost;
    /// <summary>
    /// The number of visible followers follows min(score - 1, 4), since a hit hides a follower only
    /// while score is under 5.
    /// </summary>
    static public int score;
    private Quaternion playerRotation;
    private Animator animator;

    private CollisionTexts collisionText;

    private ChildrenManager childrenManager;

    private ParticleSystem rockCollisionParticles;
    private ParticleSystem ecoGemCollisionParticles;

    [SerializeField]
    public AudioClip carrotSound;
    [SerializeField]
    public AudioClip positiveSound;
    static public int ecoGems = 0;

    private bool victoryAnimation;
    /// <summary>
    /// victoryFlag limits the finish snap to once; victoryAnimation keeps the rise running
    /// afterward.
    /// </summary>
    private bool victoryFlag;

    /// <summary>
    /// Cleared at takeoff and set back only on Ground contact, so jumps cannot chain in the air.
    /// </summary>
    private bool canJump;
    private bool ignoreCollisions;

    /// <summary>
    /// Only the first touch counts: the position at its Began phase is compared with the position
    /// at its Ended phase.
    /// </summary>
    private Vector2 startTouchPosition;
    private Vector2 endTouchPosition;

    void Start()
    {

        // These statics outlive a single run, so each Start resets them before Update uses them.
        hasLost = false;

        rb = GetComponent<Rigidbody2D>();
        animator = gameObject.GetComponent<Animator>();
        // With only X nonzero this gives (sin(-26.276°), 0, 0, cos(-26.276°)), a constant tilt
        // about X.
        playerRotation = PlayerRotation(-52.552f, 0f, 0f);
        gameObject.transform.rotation = playerRotation;
        collisionText = GameObject.Find("CollisionTexts").GetComponent<CollisionTexts>();
        childrenManager = gameObject.GetComponent<ChildrenManager>();
        // Indices 6 and 7 sit after the follower slots 2 to 5 taken by ChildrenManager. Both
        // effects stay hidden until first played.
        rockCollisionParticles = gameObject.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>();
        rockCollisionParticles.gameObject.SetActive(false);
        ecoGemCollisionParticles = gameObject.transform.GetChild(7).gameObject.GetComponent<ParticleSystem>();
        ecoGemCollisionParticles.gameObject.SetActive(false);

        Time.timeScale = 1f;
        canMove = true;

        // With 3 starting rabbits, for example, score begins at 4: the player and three followers.
        score = GameObject.Find("SpawnManager").GetComponent<ObjectManager>().GetStartingRabbits() + 1;

        ecoGems = 0;

        victoryAnimation = false;
        jumpForce = 35;
        rb.isKinematic = false;
        victoryFlag = false;

        canJump = true;
    }


    void Update()
    {

        if (!hasLost && canMove)
        {
            if ((Input.GetKeyDown(KeyCode.A)) ||
            (Input.GetKeyDown(KeyCode.LeftArrow)))
            {
                // From x = 0 a left move lands on -4, where x >= -2 then fails. Requiring y < 1
                // stops lane changes in mid-air. The tilt is about X, so the local-space Translate
                // still moves along world x.
                if (gameObject.transform.position.y < 1f && gameObject.transform.position.x >= -2f)
                {
                    animator.SetTrigger("GoLeft");
                    childrenManager.ChildrenLeftOrRight("GoLeft");
                    transform.Translate(new Vector2(-4f, 0f));
                }
            }

            if ((Input.GetKeyDown(KeyCode.D)) ||
            (Input.GetKeyDown(KeyCode.RightArrow)))
            {
                // From x = 4 the x <= 2 test fails, so 4 is the rightmost lane.
                if (gameObject.transform.position.y < 1f && gameObject.transform.position.x <= 2f)
                {
                    animator.SetTrigger("GoRight");
                    childrenManager.ChildrenLeftOrRight("GoRight");
                    transform.Translate(new Vector2(4f, 0f));
                }
            }

            if ((Input.GetKeyDown(KeyCode.W)) ||
            Input.GetKeyDown(KeyCode.Space) ||
            (Input.GetKeyDown(KeyCode.UpArrow)))
            {
                if (canJump)
                {
                    // Switches off collisions between layers 0 and 3 for the whole Physics2D world
                    // until the next Ground contact.
                    canJump = false;
                    ignoreCollisions = true;
                    ignoreCollisionOnJump();

                    rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
                    animator.SetBool("Jump", true);
                    childrenManager.ChildrenJump(true);
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    startTouchPosition = Input.GetTouch(0).position;
                }
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    endTouchPosition = Input.GetTouch(0).position;

                    // An upward swipe wins over sideways movement whenever a jump is allowed. When
                    // canJump is false the same swipe is tested for left or right instead.
                    if (endTouchPosition.y > startTouchPosition.y && canJump)
                    {
                        canJump = false;
                        ignoreCollisions = true;
                        ignoreCollisionOnJump();

                        rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
                        animator.SetBool("Jump", true);
                        childrenManager.ChildrenJump(true);
                    }
                    else if (endTouchPosition.x > startTouchPosition.x && gameObject.transform.position.y < 1f)
                    {
                        if (gameObject.transform.position.x <= 2f)
                        {
                            animator.SetTrigger("GoRight");
                            childrenManager.ChildrenLeftOrRight("GoRight");
                            transform.Translate(new Vector2(4f, 0f));
                        }
                    }
                    else if (endTouchPosition.x < startTouchPosition.x && gameObject.transform.position.y < 1f && gameObject.transform.position.x >= -2f)
                    {
                        animator.SetTrigger("GoLeft");
                        childrenManager.ChildrenLeftOrRight("GoLeft");
                        transform.Translate(new Vector2(-4f, 0f));
                    }
                }
            }
            // Reapplies the fixed tilt every frame so any rotation gained since the previous frame
            // is dropped.
            gameObject.transform.rotation = playerRotation;
        }

        // Happens once thanks to victoryFlag. Turning the body kinematic keeps gravity and forces
        // from moving it during the finish.
        if (ObjectManager.gameFinished && !victoryFlag && !hasLost)
        {
            gameObject.transform.position = new Vector3(0f, 0f, 0f);
            victoryAnimation = true;
            victoryFlag = true;
            rb.isKinematic = true;
        }

        // Moves up 3 units per second and shrinks 0.7 per second on each axis. From y = 0 this
        // lasts about one second and takes about 0.7 off each axis.
        if (victoryAnimation && gameObject.transform.position.y < 3f)
        {
            gameObject.transform.position += new Vector3(0f, 3f, 0f) * Time.deltaTime;
            gameObject.transform.localScale -= new Vector3(0.7f, 0.7f, 0.7f) * Time.deltaTime;
        }

        // The trigger is set again every frame while y is above 2.8, overlapping the end of the
        // rise.
        if (victoryAnimation && gameObject.transform.position.y > 2.8f)
        {
            animator.SetTrigger("Finish");
            childrenManager.ChildrenFinish();
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Log") ||
            collision.gameObject.CompareTag("Rock") ||
            collision.gameObject.CompareTag("Wolf") ||
            collision.gameObject.CompareTag("Fox") ||
            collision.gameObject.CompareTag("Car") ||
            collision.gameObject.CompareTag("Bacterium"))
        {
            rockCollisionParticles.gameObject.SetActive(true);
            rockCollisionParticles.Play();
            // Destroy is deferred to the end of the frame, so the tag checks that follow still
            // work.
            Destroy(collision.gameObject);
            score--;
            // Hitting a hazard at score 1 gives 0 and ends the run, and no text is shown.
            if (score == 0)
            {
                canMove = false;
                hasLost = true;
            }
            else
            {
                // At score 6 a hit leaves 5 with four followers. The next leaves 4 and hides one.
                if (score < 5)
                {
                    childrenManager.RemoveChildren(1);
                }
                // Log and Rock hits show no text.
                if (collision.gameObject.CompareTag("Wolf"))
                {
                    collisionText.ShowCollisionText("Wolf");
                }
                else if (collision.gameObject.CompareTag("Fox"))
                {
                    collisionText.ShowCollisionText("Fox");
                }
                else if (collision.gameObject.CompareTag("Bacterium"))
                {
                    collisionText.ShowCollisionText("Bacterium");
                }
                else if (collision.gameObject.CompareTag("Car"))
                {
                    collisionText.ShowCollisionText("Car");
                }
            }
        }
        if (collision.gameObject.CompareTag("Carrot"))
        {
            Destroy(collision.gameObject);
            // SpawnChild stops at four followers; score keeps counting.
            childrenManager.SpawnChild();
            score++;
            collisionText.ShowCollisionText("Carrot");
            StaticManager.Instance.PlaySound(carrotSound);
        }
        if (collision.gameObject.CompareTag("Rabbit"))
        {
            Destroy(collision.gameObject);
            childrenManager.SpawnChild();
            score++;
            collisionText.ShowCollisionText("Rabbit");
            StaticManager.Instance.PlaySound(positiveSound);
        }
        if (collision.gameObject.CompareTag("Eco Gem"))
        {
            Destroy(collision.gameObject);
            ecoGemCollisionParticles.gameObject.SetActive(true);
            ecoGemCollisionParticles.Play();
            ecoGems++;
            // Each gem is recorded both in the static ecoGems and through StaticManager.
            StaticManager.Instance.UseEcoGems(1);
            StaticManager.Instance.PlaySound(positiveSound);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // Landing switches collisions between layers 0 and 3 back on, lets the rabbit jump
            // again and clears Jump on it and its followers.
            ignoreCollisions = false;
            ignoreCollisionOnJump();
            canJump = true;
            animator.SetBool("Jump", false);
            childrenManager.ChildrenJump(false);
        }
    }

    void ignoreCollisionOnJump()
    {
        if (ignoreCollisions)
        {
            Physics2D.IgnoreLayerCollision(0, 3, true);
        }
        else
        {
            Physics2D.IgnoreLayerCollision(0, 3, false);
        }
    }

    /// <summary>
    /// Builds a quaternion from degree angles using half-angle sines and cosines per axis. For a
    /// single nonzero angle it is a plain rotation about that axis; X alone gives (sin(X/2), 0, 0,
    /// cos(X/2)).
    /// </summary>
    Quaternion PlayerRotation(float angleX, float angleY, float angleZ)
    {
        float radianX = angleX * Mathf.Deg2Rad;
        float radianY = angleY * Mathf.Deg2Rad;
        float radianZ = angleZ * Mathf.Deg2Rad;

        float cosX = Mathf.Cos(radianX * 0.5f);
        float sinX = Mathf.Sin(radianX * 0.5f);
        float cosY = Mathf.Cos(radianY * 0.5f);
        float sinY = Mathf.Sin(radianY * 0.5f);
        float cosZ = Mathf.Cos(radianZ * 0.5f);
        float sinZ = Mathf.Sin(radianZ * 0.5f);

        float x = sinX * cosY * cosZ - cosX * sinY * sinZ;
        float y = cosX * sinY * cosZ + sinX * cosY * sinZ;
        float z = cosX * cosY * sinZ - sinX * sinY * cosZ;
        float w = cosX * cosY * cosZ + sinX * sinY * sinZ;

        return new Quaternion(x, y, z, w);
    }

    public void LoseRace()
    {
        // Unparenting the particle system first keeps it alive after the rabbit is destroyed.
        rockCollisionParticles.transform.SetParent(null);
        Destroy(gameObject);
    }
}
