/*
 * Controls the player in a race. Keyboard and swipe input move it sideways in steps of 4 and make
 * it jump, trigger hits with obstacles and pickups change a shared score, and a victory animation
 * runs once ObjectManager.gameFinished is set. SettingsScript toggles the static canMove to pause
 * input. While airborne, physics collisions between layers 0 and 3 are switched off globally until
 * the ground is touched.
 */
using UnityEngine;

public class WolfController : MonoBehaviour
{
    private Rigidbody2D rb;
    /// <summary>
    /// These statics survive scene reloads, so Start resets all four.
    /// </summary>
    public static bool hasLost;
    public static int score;
    public static bool canMove = true;
    public static int ecoGems = 0;
    Quaternion playerRotation;
    Animator animator;
    CollisionTexts collisionText;
    ChildrenManager childrenManager;
    ParticleSystem rockCollisionParticles;
    ParticleSystem ecoGemCollisionParticles;
    public AudioClip positiveSound;
    bool victoryAnimation, victoryFlag;
    bool canJump, ignoreCollisions;
    float jumpForce = 35f;
    Vector2 startTouchPosition;
    Vector2 endTouchPosition;

    
    void Start()
    {
        hasLost = false;
        rb = GetComponent<Rigidbody2D>();
        animator = gameObject.GetComponent<Animator>();
        // Only the X angle is non-zero, so this is a pure X rotation, roughly (-0.443, 0, 0,
        // 0.897).
        playerRotation = PlayerRotation(-52.552f, 0, 0);
        gameObject.transform.rotation = playerRotation;
        collisionText = GameObject.Find("CollisionTexts").GetComponent<CollisionTexts>();
        childrenManager = gameObject.GetComponent<ChildrenManager>();
        // Child indexes 6 and 7 must hold the rock and eco gem particle systems; both stay
        // inactive until first used.
        rockCollisionParticles = gameObject.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>();
        rockCollisionParticles.gameObject.SetActive(false);
        ecoGemCollisionParticles = gameObject.transform.GetChild(7).gameObject.GetComponent<ParticleSystem>();
        ecoGemCollisionParticles.gameObject.SetActive(false);
        // Clears a pause left by RaceSettings setting timeScale to 0.
        Time.timeScale = 1f;
        canMove = true;
        // The player counts as one: with 3 starting rabbits the score starts at 4, so four
        // obstacle hits without pickups end the race.
        score = GameObject.Find("SpawnManager").GetComponent<ObjectManager>().GetStartingRabbits() + 1;
        ecoGems = 0;
        victoryAnimation = false;
        jumpForce = 35f;
        rb.isKinematic = false;
        victoryFlag = false;
        canJump = true;
    }

    
    void Update()
    {
        if(!hasLost && canMove) {
            if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow)) {
                // y below 1 keeps lane changes to the ground, and x >= -2 stops moving further
                // left; from x = -4 no left move is allowed.
                if(gameObject.transform.position.y < 1 && gameObject.transform.position.x >= -2) {
                    animator.SetTrigger("GoLeft");
                    childrenManager.ChildrenLeftOrRight("GoLeft");
                    gameObject.transform.Translate(new Vector2(-4, 0));
                }
            }
            
            if(Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow)) {
                if(gameObject.transform.position.y < 1 && gameObject.transform.position.x <= 2) {
                    animator.SetTrigger("GoRight");
                    childrenManager.ChildrenLeftOrRight("GoRight");
                    gameObject.transform.Translate(new Vector2(4, 0));
                }
            }

            // canJump blocks a second jump until OnCollisionEnter2D sees the ground.
            if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow)) {
                if(canJump) {
                    canJump = false;
                    // Collisions between layers 0 and 3 stay ignored for the whole airborne phase.
                    ignoreCollisions = true;
                    ignoreCollisionOnJump();
                    rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
                    animator.SetBool("Jump", true);
                    childrenManager.ChildrenJump(true);
                }
            }

            if(Input.touchCount > 0) {
                if(Input.GetTouch(0).phase == TouchPhase.Began) {
                    startTouchPosition = Input.GetTouch(0).position;
                }
            }

            if(Input.touchCount > 0) {
                if(Input.GetTouch(0).phase == TouchPhase.Ended) {
                    endTouchPosition = Input.GetTouch(0).position;
                    
                    // Any upward movement counts as a jump, even a mostly sideways swipe, so
                    // (100,100) to (300,110) jumps. If canJump is false, the swipe falls through
                    // to the sideways checks, which also need y below 1.
                    if(endTouchPosition.y > startTouchPosition.y && canJump) {
                        canJump = false;
                        ignoreCollisions = true;
                        ignoreCollisionOnJump();
                        rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
                        animator.SetBool("Jump", true);
                        childrenManager.ChildrenJump(true);
                    }else if(endTouchPosition.x > startTouchPosition.x && gameObject.transform.position.y < 1) {
                        if(gameObject.transform.position.x <= 2) {
                            animator.SetTrigger("GoRight");
                            childrenManager.ChildrenLeftOrRight("GoRight");
                            gameObject.transform.Translate(new Vector2(4, 0));
                        }
                    }else if(endTouchPosition.x < startTouchPosition.x && gameObject.transform.position.y < 1 && gameObject.transform.position.x >= -2) {
                        animator.SetTrigger("GoLeft");
                        childrenManager.ChildrenLeftOrRight("GoLeft");
                        gameObject.transform.Translate(new Vector2(-4, 0));
                    }
                }
            }

            // Reapplies the fixed tilt from Start every frame, overriding any rotation since.
            gameObject.transform.rotation = playerRotation;
        }

        // victoryFlag makes this run once: the player snaps to the origin and turns kinematic so
        // physics no longer moves it.
        if(ObjectManager.gameFinished && victoryFlag == false && !hasLost) {
            gameObject.transform.position = new Vector3(0, 0, 0);
            victoryAnimation = true;
            victoryFlag = true;
            rb.isKinematic = true;
        }

        // Rises 3 units and shrinks 0.5 per second; from y = 0 it reaches 3 in about one second,
        // about 0.5 smaller on each axis.
        if(victoryAnimation && gameObject.transform.position.y < 3) {
            gameObject.transform.position += new Vector3(0, 3, 0) * Time.deltaTime;
            gameObject.transform.localScale -= new Vector3(0.5f, 0.5f, 0.5f) * Time.deltaTime;
        }

        // Past y = 2.8 the Finish trigger is set again on every frame.
        if(victoryAnimation && gameObject.transform.position.y > 2.8f) {
            animator.SetTrigger("Finish");
            childrenManager.ChildrenFinish();
        }
    }

    void OnTriggerEnter2D(Collider2D collision) {
        // Each obstacle costs one point. Unity defers Destroy until the end of the frame, so the
        // tag can still be read below.
        if(collision.gameObject.CompareTag("Log") || collision.gameObject.CompareTag("Rock") || collision.gameObject.CompareTag("Car") || collision.gameObject.CompareTag("Bacterium")) {
            rockCollisionParticles.gameObject.SetActive(true);
            rockCollisionParticles.Play();
            Destroy(collision.gameObject);
            score--;
            // At zero the player loses, and that final hit shows no collision text.
            if(score == 0) {
                canMove = false;
                hasLost = true;
            }else {
                // Followers are removed only once the score is below 5: a drop from 7 to 6 removes
                // none, from 5 to 4 removes one.
                if(score < 5) {
                    childrenManager.RemoveChildren(1);
                }
                if(collision.gameObject.CompareTag("Bacterium")) {
                    collisionText.ShowCollisionText("Bacterium");
                }else if(collision.gameObject.CompareTag("Car")) {
                    collisionText.ShowCollisionText("Car");
                }
            }
        }

        // Pickups add a follower and a point, with a matching text and the positive sound.
        if(collision.gameObject.CompareTag("Rabbit") || collision.gameObject.CompareTag("Fox") || collision.gameObject.CompareTag("Wolf")) {
            Destroy(collision.gameObject);
            childrenManager.SpawnChild();
            score++;
            if(collision.gameObject.CompareTag("Rabbit")) {
                collisionText.ShowCollisionText("Rabbit");
            }else if(collision.gameObject.CompareTag("Fox")) {
                collisionText.ShowCollisionText("Fox");
            }else {
                collisionText.ShowCollisionText("Wolf");
            }
            StaticManager.Instance.PlaySound(positiveSound);
        }

        // Eco gems count in the static ecoGems and are also passed to StaticManager.UseEcoGems
        // with 1.
        if(collision.gameObject.CompareTag("Eco Gem")) {
            Destroy(collision.gameObject);
            ecoGemCollisionParticles.gameObject.SetActive(true);
            ecoGemCollisionParticles.Play();
            ecoGems++;
            StaticManager.Instance.UseEcoGems(1);
            StaticManager.Instance.PlaySound(positiveSound);
        }
    }
    
    void OnCollisionEnter2D(Collision2D collision) {
        // Landing ends the jump: collisions between layers 0 and 3 resume and jumping is allowed
        // again.
        if(collision.gameObject.CompareTag("Ground")) {
            ignoreCollisions = false;
            ignoreCollisionOnJump();
            canJump = true;
            animator.SetBool("Jump", false);
            childrenManager.ChildrenJump(false);
        }
    }

    /// <summary>
    /// Physics2D.IgnoreLayerCollision is a global setting, so this affects every object on layers 0
    /// and 3, not only the player.
    /// </summary>
    void ignoreCollisionOnJump() {
        if(ignoreCollisions) {
            Physics2D.IgnoreLayerCollision(0, 3, true);
        }else {
            Physics2D.IgnoreLayerCollision(0, 3, false);
        }
    }

    Quaternion PlayerRotation(float angleX, float angleY, float angleZ ) {
        float x = angleX * Mathf.Deg2Rad;
        float y = angleY * Mathf.Deg2Rad;
        float z = angleZ * Mathf.Deg2Rad;
        float cosRoll = Mathf.Cos(x * .5f);
        float sinRoll = Mathf.Sin(x * .5f);
        float cosPitch = Mathf.Cos(y * .5f);
        float sinPitch = Mathf.Sin(y * .5f);
        float cosYaw = Mathf.Cos(z * .5f);
        float sinYaw = Mathf.Sin(z * .5f);
        float q_x = (sinRoll * cosPitch * cosYaw) - (cosRoll * sinPitch * sinYaw);
        float q_y = (cosRoll * sinPitch * cosYaw) + (sinRoll * cosPitch * sinYaw);
        float q_z = (cosRoll * cosPitch * sinYaw) - (sinRoll * sinPitch * cosYaw);
        float q_w = (cosRoll * cosPitch * cosYaw) + (sinRoll * sinPitch * sinYaw);
    
        return new Quaternion(q_x, q_y, q_z, q_w);
    }

    public void LoseRace() {
        // Unparents the rock particles first so they survive when the player and its children are
        // destroyed.
        rockCollisionParticles.transform.SetParent(null);
        Destroy(gameObject);
    }
}
